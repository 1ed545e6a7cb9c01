/*
 * Shows on a UI Text the average of per-frame FPS samples, recomputed every half second.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour {
    private const float FPS_UPDATE_INTERVAL = 0.5f;
    private float fpsAcoum = 0.0f;
    private int fpsFrames = 0;
    private float fps = 0.0f;
    private float fpsTimeleft = FPS_UPDATE_INTERVAL;
    public UnityEngine.UI.Text FPSt;
	void Start ()
    {
        FPSt.text = "FPS:" + fps.ToString("0");
    }
	void Update ()
    {
        // The half-second window counts scaled time, so at a very small time scale the readout
        // refreshes far less often.
        fpsTimeleft -= Time.deltaTime;
        // Real frames per second, whatever the time scale.
        fpsAcoum += 1 / Time.unscaledDeltaTime;
        ++fpsFrames;
        if (fpsTimeleft <= 0.0)
        {
            fps = fpsAcoum / fpsFrames;
            fpsTimeleft = FPS_UPDATE_INTERVAL;
            fpsAcoum = 0.0f;
            fpsFrames = 0;
        }
        FPSt.text = "FPS:" + fps.ToString("0");
    }

}
