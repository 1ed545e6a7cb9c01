/*
 * Checks the boss fight in the gameplay scene through the Game base: a test loads the scene,
 * places the player or sends messages to named objects, steps the host clock with Frame or Run,
 * then reads animator flags, enabled states, velocities, quanta and the sounds recorded in
 * Host.Sounds. Player and Boss are looked up by name on every use, so they always point at the
 * scene just loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class BossTests : Game
{
	static GameObject Player { get { return GameObject.Find("Player"); } }
	static Scorpion Boss { get { return Get<Scorpion>("Boss"); } }

	static int Falling()
	{
		// A part counts only when all three hold at once; a part with just one of them switched
		// over is not counted as falling.
		return System.Array.FindAll(GameObject.FindGameObjectsWithTag("BossPlatform"), p => !p.GetComponent<Rigidbody>().isKinematic
			&& p.GetComponent<Rigidbody>().useGravity && p.GetComponent<MeshCollider>().convex).Length;
	}

	[Fact]
	public void TheBossFacesThePlayerAttacksWhenCloseAndFallsAtNoHealth()
	{
		Load(Scenes.Gameplay);
		Transform body = GameObject.Find("BossBody").transform;
		// Vectors are compared through ToString, which rounds each axis to two decimals, so the
		// small float error a rotation leaves does not fail the check.
		Assert.Equal(new Vector3(-1, 0, 0).ToString(), body.forward.ToString());
		Assert.False(Boss.anim.GetBool("Attack"));
		Player.transform.position = new Vector3(18, 0, 0);
		Host.Run(3.1f);
		Assert.True(Boss.anim.GetBool("Attack"));
		Boss.Health = 0;
		Host.Frame(0.02f);
		Assert.True(Boss.anim.GetBool("Death"));
		Assert.False(Boss.enabled);
		Assert.True(Get<World1Win>("WhenWin").enabled);
	}

	[Fact]
	public void TheBossAttackPushesNearBodiesAndDropsThreePlatformParts()
	{
		Load(Scenes.Gameplay);
		Player.transform.position = new Vector3(17, 0, 0);
		GameObject.Find("BossBody").SendMessage("Attack");
		// Velocity is read before any frame, so the push must change it at once; if it goes
		// through the stub's AddForce, only Impulse or VelocityChange do that, while Force and
		// Acceleration wait for Step.
		Assert.True(Player.GetComponent<Rigidbody>().velocity.x < 0);
		Assert.Equal(3, Falling());
		Animator anim = Boss.anim;
		// Both flags are raised first so the reset messages have something to clear; otherwise the
		// check below would pass on its own.
		anim.SetBool("Attack", true);
		anim.SetBool("Damage", true);
		GameObject.Find("BossBody").SendMessage("AttackReset");
		GameObject.Find("BossBody").SendMessage("DamageReset");
		Assert.False(anim.GetBool("Attack") || anim.GetBool("Damage"));
		AnimReset animReset = Get<AnimReset>("BossBody");
		foreach (string fx in new[] { "AttackFX1", "AttackFX2", "AttackFX3" }) GameObject.Find("BossBody").SendMessage(fx);
		// The three FX messages must add three sounds, compared in order with the last three
		// entries of Host.Sounds, so AttackFX must hold exactly those clips in message order.
		Assert.Equal(animReset.AttackFX, Host.Sounds.GetRange(Host.Sounds.Count - 3, 3));
	}

	[Fact]
	public void AnActiveShieldKeepsTheBossAttackOff()
	{
		Load(Scenes.Gameplay);
		Player.transform.position = new Vector3(17, 0, 0);
		Get<Shield>("Shield").active = true;
		GameObject.Find("BossBody").SendMessage("Attack");
		Assert.Equal(0, Player.GetComponent<Rigidbody>().velocity.x);
		Assert.Equal(3, Falling());
	}

	[Fact]
	public void TheShieldFollowsThePlayerWhileActiveAndPushesOnItsAttack()
	{
		Load(Scenes.Gameplay);
		Shield shield = Get<Shield>("Shield");
		Player.transform.position = new Vector3(2, 1, 0);
		Host.Frame(0.02f);
		Assert.False(shield.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(Vector3.zero.ToString(), shield.transform.position.ToString());
		shield.active = true;
		Host.Frame(0.02f);
		Assert.True(shield.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(Player.transform.position.ToString(), shield.transform.position.ToString());
		shield.gameObject.SendMessage("Attack");
		// Each Step takes 9.81 × 0.02 ≈ 0.196 off velocity.y, so the shield's push must outweigh
		// the gravity built up over the earlier frames for y to end positive.
		Host.Frame(0.02f);
		Assert.True(Player.GetComponent<Rigidbody>().velocity.y > 0);
		Assert.Contains(shield.shieldFX, Host.Sounds);
	}

	[Fact]
	public void ABlowWithEnoughQuantaNearTheBossDamagesIt()
	{
		Load(Scenes.Gameplay);
		PlayerAttack attack = Player.GetComponent<PlayerAttack>();
		Assert.Empty(GameObject.FindGameObjectsWithTag("infoQuantum"));
		Player.transform.position = new Vector3(18, 0, 0);
		attack.Attack();
		Host.Frame(0.02f);
		// Health starts at 3, as the next test shows; with 70 quanta expected after three damaging
		// blows in the last test, the figures fit 10 quanta per blow that lands.
		Assert.Equal(2, Boss.Health);
		Assert.Equal(90, attack.Quants.Quantums);
		Assert.Equal(90, attack.Quants.AllQuantums);
		Assert.True(attack.EnemyAnim.GetBool("Damage"));
		Assert.Equal("infoQuantum3", GameObject.FindGameObjectWithTag("infoQuantum").name);
		Assert.NotNull(GameObject.Find("ShockWave(Clone)"));
		// From the origin the blow is out of the boss's reach: it still spawns a second shock wave
		// but costs neither quanta nor health.
		Player.transform.position = Vector3.zero;
		attack.Attack();
		Host.Frame(0.02f);
		Assert.Equal(2, Boss.Health);
		Assert.Equal(90, attack.Quants.Quantums);
		Assert.Equal(2, System.Array.FindAll(GameObject.FindObjectsOfType(typeof(Transform)), t => t.name == "ShockWave(Clone)").Length);
	}

	[Fact]
	public void WithoutEnoughQuantaABlowDoesNothing()
	{
		Load(Scenes.Gameplay);
		PlayerAttack attack = Player.GetComponent<PlayerAttack>();
		attack.Quants.Quantums = 5;
		Player.transform.position = new Vector3(18, 0, 0);
		attack.Attack();
		Host.Frame(0.02f);
		Assert.Equal(3, Boss.Health);
		Assert.Equal(5, attack.Quants.Quantums);
		Assert.Null(GameObject.Find("ShockWave(Clone)"));
	}

	[Fact]
	public void BeatingTheBossByBlowsPlaysTheWinAndTheSpeechThenTheMenu()
	{
		Load(Scenes.Gameplay);
		GameObject.Find("Console").SendMessage("Skip");
		Host.Run(2);
		PlayerAttack attack = Player.GetComponent<PlayerAttack>();
		Player.transform.position = new Vector3(18, 0, 0);
		// Three of the four blows take health from 3 to 0; quanta end at 70, so the fourth,
		// landing on a boss with no health left, costs nothing.
		for (int i = 0; i < 4; i++)
		{
			attack.Attack();
			Host.Frame(0.02f);
		}
		Assert.Equal(0, Boss.Health);
		Assert.Equal(70, attack.Quants.Quantums);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		World1Win win = Get<World1Win>("WhenWin");
		Assert.True(Get<Canvas>("Canvas").enabled);
		Assert.False(Get<DeathCollider>("DeathColl").enabled);
		Assert.True(Get<NoiseAndScratches>("MainCamera").enabled && Get<CameraTremor>("WhenWin").enabled);
		Host.Run(0.1f);
		Assert.InRange(Vector3.Distance(GameObject.Find("MainCamera").transform.position, GameObject.Find("CameraPivot").transform.position), 9.8f, 10.2f);
		Assert.False(Get<Music>("Audio").enabled);
		string typed = Shown("ConsoleText");
		Assert.NotEqual("", typed);
		// xUnit's StartsWith takes the expected start first, so this checks that the text typed so
		// far is a prefix of VirusSpeech while typing is still under way.
		Assert.StartsWith(typed, win.VirusSpeech);
		while (!Get<Console>("Console").waiting) Host.Frame(0.02f);
		Assert.Equal(win.VirusSpeech, Shown("ConsoleText").TrimEnd('|'));
		Host.Run(4);
		Assert.InRange(Get<Image>("Canvas").color.a, 0.7f, 1);
		Assert.True(Get<AudioSource>("Audio").volume < 0);
		Host.Run(3.5f);
		Assert.Equal(Scenes.Speech, Host.LoadedScene);
		Host.Run(10);
		Assert.Equal(Scenes.Menu, Host.LoadedScene);
	}
}
