/*
 * Uses the distance travelled along x from the start as the score, and mutes the bike audio on
 * pause or crash. Hitting an enemy disables steering, sends the rider to ragdoll and starts a
 * countdown to GameOver. Money pickups add an amount chosen by prefab name. GameOver saves the
 * best distance, shows the ad and reports the loss to the menu.
 */
using UnityEngine;

public class MoveTank : MonoBehaviour
{
	public AdMobBannerInterstitial AdInterst;

	public player_ragdoll plreg;

	public GameObject mainMoto;

	public GameObject plAnim;

	public bool mayRun = true;

	private Transform tform;

	public float timer;

	private float pointA;

	private float pointB;

	public float dis;

	public int scores;

	public AudioClip audioGetMoney;

	public AudioSource audioPl;

	private void Start()
	{
		this.tform = base.transform;
		this.pointA = base.transform.position.x;
		if (UserSettings.SoundEnabled)
		{
			this.audioPl.audio.mute = false;
		}
		else
		{
			this.audioPl.audio.mute = true;
		}
	}

	private void LateUpdate()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.NoPause)
		{
			this.pointB = this.tform.position.x;
			this.dis = Mathf.Abs(this.pointA - this.pointB);
			// The score is the distance truncated, so 123.8 units gives 123.
			this.scores = (int)this.dis;
			OneTupGUI.Instance.scores = this.scores;
			if (this.mayRun)
			{
				if (UserSettings.SoundEnabled)
				{
					this.audioPl.audio.mute = false;
				}
			}
			else
			{
				this.audioPl.audio.mute = true;
			}
		}
		this.timer -= Time.deltaTime;
		// After a crash the timer starts at 3, and the first frame within 0.01–0.9 fires GameOver,
		// about 2.1 s later. Setting it to -0.1 keeps it below that window for good.
		if (this.timer >= 0.01f && this.timer <= 0.9f)
		{
			this.timer = -0.1f;
			this.GameOver();
		}
	}

	private void Update()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause && UserSettings.SoundEnabled)
		{
			this.audioPl.audio.mute = true;
		}
	}

	public void GameOver()
	{
		if (PlayerPrefs.GetInt("best_dists") < (int)this.dis)
		{
			PlayerPrefs.SetInt("best_dists", (int)this.dis);
		}
		this.AdInterst.ShowBanner();
		NGameMenu.Instance.OnLost();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "enemy")
		{
			this.mayRun = false;
			this.mainMoto.GetComponent<MotorControl>().enabled = false;
			this.mainMoto.GetComponent<MoveLR>().enabled = false;
			this.plAnim.transform.parent = null;
			this.plreg.death = true;
			// The enemy collider stops being a trigger, so the bike collides with it physically.
			col.isTrigger = false;
			this.timer = 3f;
		}
		if (col.CompareTag("money"))
		{
			switch (col.gameObject.name)
			{
			case "m_50(Clone)":
				OneTupGUI.Instance.PlusMoney(50);
				break;
			case "m_100(Clone)":
				OneTupGUI.Instance.PlusMoney(100);
				break;
			case "m_500(Clone)":
				OneTupGUI.Instance.PlusMoney(500);
				break;
			case "m_1000(Clone)":
				OneTupGUI.Instance.PlusMoney(1000);
				break;
			case "m_5000(Clone)":
				OneTupGUI.Instance.PlusMoney(5000);
				break;
			default:
				// Unlisted names get a random amount from 50 to 999, because the integer Range
				// excludes its upper bound.
				OneTupGUI.Instance.PlusMoney(UnityEngine.Random.Range(50, 1000));
				break;
			}
			SoundPlayer.Instance.Play(this.audioGetMoney.name);
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}
}
