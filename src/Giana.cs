/*
 * Runs a Unity platformer from one camera object that is kept across scene loads. It reads
 * keyboard and touch input, pushes the player's Rigidbody2D, moves the camera and cloud layer
 * after it, and draws the HUD, stage-intro and game-over screens in OnGUI. Scene 0 is the title,
 * scenes 1–33 are stages, and scene 34 is a screen between stages that shows a time-bonus tally, a
 * get-ready card or the leaderboards. restart places the per-stage markers, picks music and a time
 * limit, then loads the scene; OnLevelWasLoaded then moves the player to the scene's start object
 * and resets the camera. Lives and bonus diamonds share the counter diamenty, while coins, the
 * no-ads flag and a local top five are stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using Prime31;
using UnityEngine.Analytics;

public class Giana : MonoBehaviour {
	/// <summary>
	/// dont() keeps these objects across scene loads. restart moves exit, chmury and koniec for
	/// each stage, and koniec is the right edge that neither the player nor the camera may pass.
	/// </summary>
	public GameObject giana, chmury, koniec, lewa, exit, iapp;
	int sila;
	/// <summary>
	/// Time until which a held jump still gets the strong upward push; a new jump is also blocked
	/// until then.
	/// </summary>
	float poczSkoku;
	public AudioClip mur, diam, ubij, jumpA, kolo, strzala, gin, zycie;
	/// <summary>
	/// Facing from the last horizontal input; when it changes, the turn coroutine zaw starts.
	/// </summary>
	bool wLewo;
	public Sprite jump, zawroc, stoj;
	public Sprite jump2, zawroc2, stoj2;
	float suma;
	float velo;
    Vector3 pop;
	public Animator gianaA;
    SpriteRenderer gianaSR;
    /// <summary>
    /// When true, the alternate sprite set (the ...2 sprites) is used. For one second after
    /// changeTime, FixedUpdate turns the animator back on every step.
    /// </summary>
    public static bool changed;
	public static float changeTime;
	/// <summary>
	/// Index 1 plays when the get-ready card opens, 2 is normal stage music, 3 is used on stages
	/// divisible by 4 and stage 33, 4 is a random alternative, 5 plays before the bonus tally and 6
	/// on game over.
	/// </summary>
	public AudioClip[] traki = new AudioClip[7];
	public GameObject strzal;
	/// <summary>
	/// Push strength for horizontal movement. A turn drops it to 6, and it climbs back by 100 per
	/// second up to 20.
	/// </summary>
	float speed=20;
	/// <summary>
	/// Set when the get-ready card opens; playGin ignores deaths until one second after this time.
	/// </summary>
	public float czasExit;
	/// <summary>
	/// Holds lives times 100 plus bonus diamonds. For example, 234 shows LIVES 2 and BONUS 34, and
	/// one more diamond at 299 becomes 300, which is a third life.
	/// </summary>
	public int diamenty;
	/// <summary>
	/// Virtual buttons for this physics step, filled from touches in rec: 0 left, 1 right, 2 jump,
	/// 4 power-up. FixedUpdate clears them at its end.
	/// </summary>
	public bool[] but = new bool[5];
	Rect[] rec = new Rect[5];
    public  bool wBonusie;
	/// <summary>
	/// Stage countdown in seconds. On scene 34 it is also drained to pay out the time bonus.
	/// </summary>
	public float time = 0.0001f;
    public bool buty;
	Vector3 pozycja;
	public Font f;
	/// <summary>
	/// Kept as a float so the bonus tally can add fractional points each frame.
	/// </summary>
	public float scores;
	/// <summary>
	/// Stage that the get-ready card announces and loads. A value of 34 makes the next tap go to
	/// the game-over leaderboard.
	/// </summary>
	public static int nextLvl;
	bool gameover,butOK;
	/// <summary>
	/// Power-up 5 sets this to 15 seconds after the current time.
	/// </summary>
	public float zegarStop = -10;
	/// <summary>
	/// Latch so the intro music and czasExit are set only once each time the card is shown.
	/// </summary>
	bool playPocz = true;
	public GameObject wyb;
	/// <summary>
	/// -1 means no power-up. Using a power-up clears it, except for 4, which stays.
	/// </summary>
	public int powerUp = -1;
	int stage;
	private dreamloLeaderBoard dreamlo;
	private string napis = string.Empty;
	/// <summary>
	/// Becomes true once the tally has finished, so the get-ready card stays up until the next
	/// stage starts.
	/// </summary>
	private bool hide=false;

    public SpriteRenderer cameraSR;//strzalki / powerup
    public Sprite zegarS, bombaS,kroplaS;
	/// <summary>
	/// Height where the last jump began; rising more than 4.05 above it is damped.
	/// </summary>
	public float hPocz = 10;
	Texture2D up, left, right,white;
	bool canRate;
    public Rigidbody2D gr;

	/// <summary>
	/// Adds to the stored coin total and returns the new total. Single coins (from diamonds) are
	/// not logged; other amounts go to Analytics under a key that contains the amount.
	/// </summary>
	public int addCoins(int ile){
		int prezent = PlayerPrefs.GetInt("coins",0);
		PlayerPrefs.SetInt("coins",prezent+ile);// dodane z pomoca IAP
		if(ile != 1){
			Analytics.CustomEvent("addCoins", new Dictionary<string, object>
			                      {
				{ "ile"+ile, ile}
			});
		}
		return PlayerPrefs.GetInt("coins");
	}
	void OnEnable()
	{
		// Any interstitial that arrives is shown at once. OnDisable removes this handler so a
		// disabled object gets no callbacks.
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialDidReceiveAdEvent;
	}
	
	void OnDisable()
	{
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialDidReceiveAdEvent;
	}
	
	void interstitialDidReceiveAdEvent()
	{
		AdMobAndroid.displayInterstital();
	}
	
	/// <summary>
	/// Runs for the object's whole life. On stages 1–33 it subtracts each frame's time, and once
	/// time is negative it calls playGin every frame until restart sets a new limit.
	/// </summary>
	IEnumerator liczCzas(){
		while(true){
			yield return null;
			if(SceneManager.GetActiveScene().buildIndex > 0 && SceneManager.GetActiveScene().buildIndex <34){
				time -= Time.deltaTime;
				if(time < 0){
					playGin();
				}
			}
		}
	}	

	void Start () {
		// The arrow textures are loaded once and drawn only on stage 1.
		up = Resources.Load("up") as Texture2D;
		left = Resources.Load("left") as Texture2D;
		right = Resources.Load("right") as Texture2D;
		white = Resources.Load("white") as Texture2D;
		
		if(ads()){
			AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		}
		StartCoroutine(liczCzas());
		gianaSR = giana.GetComponent<SpriteRenderer>();
		gianaA = giana.GetComponent<Animator>();
		gr = giana.GetComponent<Rigidbody2D>();
		setCamera ();
		// Touch positions start at the bottom-left, so y from 0 to 0.3 of the height is the bottom
		// strip. These rectangles are computed once from the screen size at start.
		rec[0] = new Rect(Screen.width*0f,Screen.height*0f,Screen.width*0.22f,Screen.height*0.3f);
		rec[1] = new Rect(Screen.width*0.22f,Screen.height*0f,Screen.width*0.28f,Screen.height*0.3f);
		rec[2] = new Rect(Screen.width*0.6f,Screen.height*0f,Screen.width,Screen.height*0.3f);
		rec[3] = new Rect(Screen.width*0.4f,Screen.height*0.8f,Screen.width*0.2f,Screen.height*0.2f);
		// Upper 70% of the screen, used to fire the power-up.
		rec[4] = new Rect(Screen.width*0f,Screen.height*0.3f,Screen.width*1f,Screen.height*0.7f);
		dont ();
	}

	/// <summary>
	/// The guard stops a second trigger from overwriting the position that exitFromBonus restores.
	/// The camera drops to y -12, where the bonus area is.
	/// </summary>
	public void enterToBonus(){
		if(!wBonusie){
			playZycie();
			pozycja = giana.transform.position;
			// orthographicSize*width/height is half the view width. With size 9 at 1920x1080 that
			// is 16, so the camera sits at player x + 9 and its left edge is 7 units behind the
			// player.
			transform.position = new Vector3(giana.transform.position.x - 7 +GetComponent<Camera>().orthographicSize * Screen.width/Screen.height, -12, -10);
			wBonusie = true;
		}
	}
	bool ads(){
		// A missing key reads as 0, so ads are on until noAds sets the flag.
		return (PlayerPrefs.GetInt("noAds",0) == 0);
	}
	/// <summary>
	/// The first call grants 10000 coins and turns ads off; later calls grant 50000, which matches
	/// the labels on the buy button.
	/// </summary>
	public void noAds(){
		if(ads()){
			addCoins(10000);
			PlayerPrefs.SetInt("noAds",1);
		}else{
			addCoins(50000);
		}
	}
	public void exitFromBonus(){
		// Clears ground so the upward push is not treated as a jump from the ground. Zeroing the
		// velocity before the 2500 force makes the exit jump the same every time, and hPocz is
		// reset so jump damping does not cut it short.
		isOn.ground =false;
		playZycie();
		giana.transform.position = pozycja;
		gr.velocity = Vector2.zero;
		gr.AddForce(Vector3.up * 2500.0f);
		wBonusie = false;
		setCamera ();
		hPocz = 10;

	}

	/// <summary>
	/// Inserts into five slots keyed "1HScore".."5HScore" by carrying an entry down the list. A
	/// stored score that is strictly lower swaps with the carried entry; an empty slot takes it,
	/// and zero entries with empty names are carried on. For example, with {500, 300} and a new
	/// 400: slot 1 stays, slot 2 takes 400 and carries 300 on, slot 3 gets 300, and slots 4 and 5
	/// get 0. An equal score does not push an older one down.
	/// </summary>
	private void AddScore(string name, int score, int stage)
	{
		var newScore = score;
		var newStage = stage;
		var newName = name;
		for (var i = 1; i <= 5; i++)
		{
			// If there is an older entry, swap them
			if (PlayerPrefs.HasKey(i + "HScore"))
			{
				if (PlayerPrefs.GetInt(i + "HScore", 0) < newScore)
				{
					var tempScore = PlayerPrefs.GetInt(i + "HScore");
					var tempName = PlayerPrefs.GetString(i + "HScoreName");
					var tempStage = PlayerPrefs.GetInt(i + "HScoreStage");
					PlayerPrefs.SetInt(i + "HScore", newScore);
					PlayerPrefs.SetString(i + "HScoreName", newName);
					PlayerPrefs.SetInt(i + "HScoreStage", newStage);
					newScore = tempScore;
					newName = tempName;
					newStage = tempStage;
				}
			}
			// Else, add a new entry
			else
			{
				PlayerPrefs.SetInt(i + "HScore", newScore);
				PlayerPrefs.SetString(i + "HScoreName", newName);
				PlayerPrefs.SetInt(i + "HScoreStage", newStage);
				newScore = 0;
				newStage = 0;
				newName = string.Empty;
			}
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event. Scene 34 has three states in
	/// order of priority: game-over leaderboards, the time-bonus tally, then the get-ready card.
	/// Stages get the HUD instead.
	/// </summary>
	void OnGUI(){
		GUI.color = Color.yellow;
		GUI.skin.label.font = f;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = Mathf.Min(Screen.width,Screen.height)/35;
		if(SceneManager.GetActiveScene().buildIndex == 34){
			if(gameover){
				GUI.color = Color.white;
				// Clearing butOK makes the OK button send the score only once, to the online board
				// with the device identifier and to the local table.
				if(butOK && GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.9f,Screen.width*0.1f,Screen.height*0.08f),"OK",GUI.skin.label)){
					butOK = false;
					dreamlo.AddScore(SystemInfo.deviceUniqueIdentifier,(int)scores, stage,napis.Trim());
					// dodaj najbolszy wynik lokalny!
					AddScore(napis.Trim(),(int)scores, stage);

				}
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.55f,Screen.width,Screen.height*0.06f),"LOCAL GREATEST          STAGE\n");
				if(butOK){
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(Screen.width*0f,Screen.height*0.15f,Screen.width,Screen.height*0.07f),"YOUR SCORE: "+(int)scores);
					GUI.skin.label.alignment = TextAnchor.MiddleLeft;
					
					GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.9f,Screen.width,Screen.height*0.08f),"ENTER YOUR NAME: ");
					napis = GUI.TextField(new Rect(Screen.width*0.6f,Screen.height*0.9f,Screen.width,Screen.height*0.08f),napis,GUI.skin.label);
				}else{
					GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.15f,Screen.width,Screen.height*0.07f),"WORLD GREATEST          STAGE\n");
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(Screen.width*0f,Screen.height*0.9f,Screen.width,Screen.height*0.08f),napis + " SCORE: "+(int)scores);
					GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				}
				// PingPong goes from 0 to 0.96 and back, and the two tables use lerp and 1-lerp,
				// so their colours pulse in opposite phase.
				float lerp = Mathf.PingPong(Time.time,.96f);
				float lerp2 = 1 - lerp;

				GUI.color = new Color(0.1f+3f*lerp,0.1f+1.5f*lerp,0.2f+lerp*0.6f);
				int wynikowy = 0;

				// Shows at most the first five online entries; an empty list draws no rows.
				List<dreamloLeaderBoard.Score> scor = dreamlo.ToListHighToLow();
				int limit = 5;
				foreach (var entry in scor)
				{
					wynikowy++;
					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.13f + (Screen.height * 0.05f) * wynikowy, Screen.width * 0.85f, Screen.height * 0.07f), " " + wynikowy + " .  " + entry.score.ToString().PadLeft(6, '0') + " " + entry.shortText.PadRight(12, ' ') + " " + entry.seconds.ToString().PadLeft(2, '0') + " ");
					if (wynikowy >= limit) break;
				}


				GUI.color = new Color(0.2f+1.5f*lerp2,2f*lerp2,0.5f+lerp2*0.5f);
				for(wynikowy = 1;wynikowy <= 5;wynikowy++){
					// Empty slots read as 000000 and NONE.
					GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.53f + (Screen.height*0.05f)*wynikowy,Screen.width* 0.85f,Screen.height*0.07f), " "+wynikowy+" .  " + PlayerPrefs.GetInt(wynikowy+"HScore",0).ToString().PadLeft(6,'0') + " " + PlayerPrefs.GetString(wynikowy+"HScoreName","NONE").PadRight(12,' ') + " " +PlayerPrefs.GetInt(wynikowy+"HScoreStage",0).ToString().PadLeft(2,'0'));
				}
			}else if(time > 0.01f && !hide){
				playPocz = true;
				// liczenie bonosu
				GUI.Label(new Rect(Screen.width*0.2f,0f,Screen.width* 0.2f,Screen.height),"TIME\n"+((int)time));
				GUI.Label(new Rect(Screen.width*0.4f,0f,Screen.width* 0.2f,Screen.height),"BONUS\nx 3");
				GUI.Label(new Rect(Screen.width*0.6f,0f,Screen.width* 0.2f,Screen.height),"SCORE\n"+((int)scores));
				// Draining only on Repaint events gives one update per frame, whatever the number
				// of GUI events. Ten seconds of time pay 30 points, which is 3 per second as the
				// BONUS x 3 label says: 40 s left drains in 4 s and adds 120 points.
				if(Event.current.type == EventType.Repaint){
					time -= 10*Time.deltaTime;
					scores += 30*Time.deltaTime;
				}
			}else{
				if(playPocz){
					hide = true;
					// Sets the time half a second back, so playGin's one-second grace ends half a
					// second from now.
					czasExit = Time.time - 0.5f;
					GetComponent<AudioSource>().Stop();
					GetComponent<AudioSource>().PlayOneShot(traki[1]);
					playPocz = false;
				}
				GUI.skin.label.fontSize = Mathf.Min(Screen.width,Screen.height)/25;
				if(nextLvl == 34){
					GUI.Label(new Rect(0f,0f,Screen.width,Screen.height),"GIANA GET UP\n\nTHE SUN HAS FRIGHTENED\n\nOFF THE NIGHT");
				}else{
					// Pads the stage number with a leading zero below 10, so stage 7 shows as 07.
					GUI.Label(new Rect(0f,0f,Screen.width,Screen.height),"GIANA\n\nGET READY\n\nSTAGE "+((nextLvl<10)?"0":string.Empty)+nextLvl);

					GUI.skin.label.alignment = TextAnchor.LowerCenter;
					GUI.Label(new Rect(0f,Screen.height*0.8f,Screen.width*0.33f,Screen.height*0.2f),"COINS: "+PlayerPrefs.GetInt("coins",0));

					if(GUI.Button(new Rect(Screen.width*0.67f,Screen.height*0.8f,Screen.width*0.33f,Screen.height*0.2f),ads()?"NO ADS\n+10000":"BUY\n50000",GUI.skin.label)){
						iapp.GetComponent<Purchaser>().BuyConsumable();
                    }
					// The rate button shows only when the best local score is over 1000 and
					// canRate was chosen on load. Otherwise, with ads on, the middle slot is a
					// rewarded-video button that has an empty label while no ad is ready.
					if(PlayerPrefs.GetInt("1HScore",0) > 1000 && canRate){
						if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.8f,Screen.width*0.34f,Screen.height*0.2f),"RATE\nGIANA?",GUI.skin.label)){
							Application.OpenURL("market://details?id=com.melmevia.giana");
						}
					}else if(ads()){
						if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.8f,Screen.width*0.34f,Screen.height*0.2f),Advertisement.IsReady()?"VIDEO:\n+100":string.Empty,GUI.skin.label)){
							showVideo();
						}
					}
				}

			}
		}else if(SceneManager.GetActiveScene().buildIndex > 0){
			GUI.Label(new Rect(0 * Screen.width* 0.2f,0f,Screen.width* 0.2f,Screen.height*0.06f),"GIANA\n" + (int)scores);
			// Splits the combined counter: % 100 gives the diamonds and / 100 gives the lives.
			GUI.Label(new Rect(1 * Screen.width* 0.2f,0f,Screen.width* 0.2f,Screen.height*0.06f),"BONUS\n" + diamenty%100);
			GUI.Label(new Rect(2 * Screen.width* 0.2f,0f,Screen.width* 0.2f,Screen.height*0.06f),"LIVES\n" + diamenty/100);
			GUI.Label(new Rect(3 * Screen.width* 0.2f,0f,Screen.width* 0.2f,Screen.height*0.06f),"STAGE\n"+SceneManager.GetActiveScene().buildIndex);
			GUI.Label(new Rect(4 * Screen.width* 0.2f,0f,Screen.width* 0.2f,Screen.height*0.06f),"TIME\n"+(int)time);
			GUI.Label(new Rect(0f,Screen.height *0.67f,Screen.width,Screen.height*0.1f),"COINS: "+PlayerPrefs.GetInt("coins",0));
			GUI.color = (time>10)?Color.green:Color.red;
			// The bar is centred and its width is time/75 of the screen, so 75 s fills the width
			// and 37.5 s fills the middle half. It turns red at 10 s or below.
			GUI.DrawTexture(new Rect(Screen.width*0.5f - (Screen.width*time/150f),Screen.height *0.695f,Screen.width* time/75f,Screen.height*0.01f),white);


			//lewa--------
			if(SceneManager.GetActiveScene().buildIndex == 1){
				GUI.color = Color.black;
				GUI.DrawTexture(new Rect(0f,Screen.height-Screen.width*0.22f,Screen.width,Screen.width*0.22f),white);
				GUI.color = Color.white;
				GUI.DrawTexture(new Rect(0f,Screen.height-Screen.width*0.22f,Screen.width*0.22f,Screen.width*0.22f),left);
				GUI.DrawTexture(new Rect(Screen.width*0.22f,Screen.height-Screen.width*0.22f,Screen.width*0.22f,Screen.width*0.22f),right);
				GUI.DrawTexture(new Rect(Screen.width*0.6f,Screen.height-Screen.width*0.22f,Screen.width*0.22f,Screen.width*0.22f),up);
			}

		}

	}

	public void showVideo(){
		if(Advertisement.IsReady()){
			// Coins are given only when the video plays to the end; a skipped or failed video
			// gives nothing.
			Advertisement.Show (new ShowOptions{resultCallback = result => {
				if(result == ShowResult.Finished){
					addCoins(100);
				}
			}});
		}
	}

	/// <summary>
	/// A portrait screen on the title scene uses a wider view of size 18; everything else uses 9.
	/// Because the camera x is player x - 0.3 plus half the view width, the player ends up 0.3
	/// units right of the left edge. On stages the camera is placed 3.5 above the player, and on
	/// the title at y -2.
	/// </summary>
	public void setCamera(){
		Camera cam = GetComponent<Camera>();
		int siz;
		if(Screen.width < Screen.height && SceneManager.GetActiveScene().buildIndex < 1){
			siz = 18;
		}else{
			siz = 9;
		}	
		cam.orthographicSize = siz;
		transform.position = new Vector3(giana.transform.position.x -0.3f +cam.orthographicSize * Screen.width/Screen.height, SceneManager.GetActiveScene().buildIndex > 0?giana.transform.position.y + 3.5f: -2, -10);
	}
	void OnLevelWasLoaded(int level){ 
		Analytics.CustomEvent("onLevelWasLoaded", new Dictionary<string, object>
		                      {
			{ "level"+level, level}
		});
		// Entering stage 1 starts a new run with 2 lives and no score.
		if (level == 1){diamenty = 200;scores = 0;}
		// Every scene above 0, scene 34 included, needs a pocz object for the player to start at.
		if(level > 0){giana.transform.position = FindObjectOfType<pocz>().transform.position;}
		// A game-over arrival fetches the online board, turns on the OK button and plays the
		// game-over music; the banner is shown again.
		if(gameover){
			if(ads()){AdMobAndroid.hideBanner(false);}
			dreamlo = dreamloLeaderBoard.GetSceneDreamloLeaderboard();
			butOK = true;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(traki[6]);
		}else if(level == 34){
			// If a video is ready, the rate button gets a 20% chance; otherwise it is always
			// allowed.
			canRate = Advertisement.IsReady()?Random.value<0.2:true;
			if(ads()){AdMobAndroid.hideBanner(false);}
			// The bonus music plays only when there is time left to tally.
			if(time > 0.99f){
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().PlayOneShot(traki[5]);
			}	
		}else if(ads()){
			AdMobAndroid.hideBanner(true);
		}
		// Any scene change leaves the bonus area, so the flag and camera are reset.
		wBonusie = false;
		setCamera ();
	}

	/// <summary>
	/// Turn: cuts horizontal speed by 20%. On the ground it stops the animator, shows the turn
	/// sprite facing back for 0.4 s and drops speed to 6 halfway through, then faces the new
	/// direction; in the air it only flips the facing.
	/// </summary>
	IEnumerator zaw(bool wPrawo){
		gr.velocity = new Vector2(0.8f*gr.velocity.x,gr.velocity.y);
		if(isOn.ground){
			giana.transform.localScale = new Vector3(((wPrawo)?-1:1) * Mathf.Abs(giana.transform.localScale.x),giana.transform.localScale.y);
			gianaA.enabled=false;
			gianaSR.sprite = (changed)?zawroc2:zawroc;// zamiana spritow
			yield return new WaitForSeconds(0.2f);
			speed =6;
			yield return new WaitForSeconds(0.2f);
			gianaA.enabled=true;
		}

		giana.transform.localScale = new Vector3(((wPrawo)?1:-1) * Mathf.Abs(giana.transform.localScale.x),giana.transform.localScale.y);
	}

	/// <summary>
	/// Shows the jump sprite after a 0.1 s delay; the animator stays off until something turns it
	/// back on.
	/// </summary>
	IEnumerator skocz(){
		yield return new WaitForSeconds(0.1f);
		gianaA.enabled=false;
		gianaSR.sprite = (changed)?jump2:jump;
	}

	public void restart(int toLvl){
		GetComponent<AudioSource>().Stop();
		// Stages divisible by 4 and stage 33 use track 3, with the clip length as the time limit,
		// so the music ends as time runs out. Other stages get 81.2 s, and stages 3–31 have a 15%
		// chance of track 4 and its length.
		GetComponent<AudioSource>().PlayOneShot(((toLvl%4==0 || toLvl == 33)?traki[3]:traki[2]));
		time = (toLvl%4==0 || toLvl == 33)?traki[3].length:81.2f;
		if(Random.value < 0.15 && toLvl%4!=0 && toLvl<33 && toLvl > 2){
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(traki[4]);
			time = traki[4].length;
		}
		// Resets the clouds, then sets the exit position and cloud visibility for the stage. Cases
		// that do not set koniec keep its earlier position, and a value outside 1–33 changes
		// nothing. The scene loads last, so OnLevelWasLoaded sees the markers already in place.
		chmury.transform.position = new Vector3(33.4f,4.87f);
		switch(toLvl){
		case 1:exit.transform.position = new Vector3(124.7f,-3);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(126.5f,0);break;
		case 2:exit.transform.position = new Vector3(124.7f,-3);chmury.GetComponent<Renderer>().enabled = false;break;
		case 3:exit.transform.position = new Vector3(126,0);chmury.GetComponent<Renderer>().enabled = true;break;
		case 4:exit.transform.position = new Vector3(127.5f,-.5f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127.5f,0);break;
		case 5:exit.transform.position = new Vector3(134,-4.7f);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(126.5f,0);break;
		case 6:exit.transform.position = new Vector3(125.5f,0);chmury.GetComponent<Renderer>().enabled = false;break;
		case 7:exit.transform.position = new Vector3(120f,-4);chmury.GetComponent<Renderer>().enabled = true;break;
		case 8:exit.transform.position = new Vector3(127.5f,0);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127.5f,0);break;
		case 9:exit.transform.position = new Vector3(135,-5f);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(126.5f,0);break;
		case 10:exit.transform.position = new Vector3(135,-5);chmury.GetComponent<Renderer>().enabled = true;break;
		case 11:exit.transform.position = new Vector3(125.45f,-2.85f);chmury.GetComponent<Renderer>().enabled = true;break;
		case 12:exit.transform.position = new Vector3(127.5f,0);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127.5f,0);break;
		case 13:exit.transform.position = new Vector3(125.3f,-3.36f);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(126.5f,0);break;
		case 14:exit.transform.position = new Vector3(125.3f,-3.36f);chmury.GetComponent<Renderer>().enabled = false;break;
		case 15:exit.transform.position = new Vector3(134.5f,-5);chmury.GetComponent<Renderer>().enabled = true;break;
		case 16:exit.transform.position = new Vector3(127.5f,0);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127.5f,0);break;
		case 17:exit.transform.position = new Vector3(125.29f,-3.33f);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(126.5f,0);break;
		case 18:exit.transform.position = new Vector3(125,-5);chmury.GetComponent<Renderer>().enabled = true;break;
		case 19:exit.transform.position = new Vector3(125.45f,1.93f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127,0);break;
		case 20:exit.transform.position = new Vector3(125.5f,-.8f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(126.5f,0);break;
		case 21:exit.transform.position = new Vector3(125,-2.4f);chmury.GetComponent<Renderer>().enabled = true;koniec.transform.position = new Vector3(127.5f,0);break;
		case 22:exit.transform.position = new Vector3(125.45f,1.93f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127,0);break;
		case 23:exit.transform.position = new Vector3(125.45f,1.93f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127,0);break;
		case 24:exit.transform.position = new Vector3(127.5f,-.3f);chmury.GetComponent<Renderer>().enabled = false;koniec.transform.position = new Vector3(127.5f,0);break;
		case 25:exit.transform.position = new Vector3(135,-5.5f);chmury.GetComponent<Renderer>().enabled = true;break;
		case 26:exit.transform.position = new Vector3(124,-1.8f);chmury.GetComponent<Renderer>().enabled = true;break;
		case 27:exit.transform.position = new Vector3(125.5f,-2.4f);chmury.GetComponent<Renderer>().enabled = true;break;
		case 28:exit.transform.position = new Vector3(127.5f,-.3f);chmury.GetComponent<Renderer>().enabled = false;break;
		case 29:exit.transform.position = new Vector3(135,-6);chmury.GetComponent<Renderer>().enabled = true;break;
		case 30:exit.transform.position = new Vector3(125.5f,3);chmury.GetComponent<Renderer>().enabled = false;break;
		case 31:exit.transform.position = new Vector3(119.48f,-2.89f);chmury.GetComponent<Renderer>().enabled = true;break;
		case 32:exit.transform.position = new Vector3(63.94f,-5.9f);chmury.GetComponent<Renderer>().enabled = false;break;
		case 33:exit.transform.position = new Vector3(30.5f,1.6f);chmury.GetComponent<Renderer>().enabled = false;break;

		}
		SceneManager.LoadScene(toLvl);
	}

	/// <summary>
	/// The steps run in order: touch input fills but, the actions read it, and it is cleared near
	/// the end, so a touch counts for this step only.
	/// </summary>
	void FixedUpdate () {
		if(speed < 20){speed+=Time.deltaTime*100;}else{ speed = 20;}
		if (Input.GetMouseButtonDown (0) || Input.anyKeyDown) {
			if(Time.time > 1f){
				Scene scene = SceneManager.GetActiveScene();
				// On the title, any input after one second opens the get-ready screen for stage 1.
				// The scene change takes effect later, so the next check still sees scene 0 for
				// this tap.
				if(scene.buildIndex == 0){
					nextLvl = 1; // na stage 1
					SceneManager.LoadScene(34);// level
				}
				scene = SceneManager.GetActiveScene();
				// Taps in the bottom 20% are ignored here, so the coin, ad and rate buttons there
				// do not also start a stage.
				if(scene.buildIndex == 34 && Input.mousePosition.y >= 0.2f*Screen.height){
					if(nextLvl == 34){
						gameoverF();
						restart(nextLvl);
						dreamlo = dreamloLeaderBoard.GetSceneDreamloLeaderboard();
					}else{

						hide = false;
						restart(nextLvl);
						gameover = false;
					}
				}

			}
		}
		// Falling 5 units below the camera centre kills the player on stages.
		if(giana.transform.position.y<transform.position.y-5){
			Scene scene = SceneManager.GetActiveScene();
			if(scene.buildIndex > 0 && scene.buildIndex < 34){
				playGin();
			}
		}
		buty = false;
		foreach(Touch dotyk in Input.touches){
			if (rec[0].Contains(dotyk.position)){but[0] = true;}
			if (rec[1].Contains(dotyk.position)){but[1] = true;}
			if (rec[2].Contains(dotyk.position)){but[2] = true;}
			if (rec[4].Contains(dotyk.position)){but[4] = true;}
		}
		// Using a power-up: 2 adds 50 s, 5 sets zegarStop, and 6 blows up monsters within 10 units
		// horizontally that have a positive speed. powerUp is reset after one use, so holding P
		// does not repeat the effect.
		if(Input.GetKey(KeyCode.P) || but[4]){
			switch(powerUp){
			case 2:
				time+=50;
				break;
			case 5:
				zegarStop = Time.time + 15;
				break;
			case 6:
				foreach(monster jeden in FindObjectsOfType<monster>()){
					if(jeden.transform.position.x > giana.transform.position.x - 10 && jeden.transform.position.x < giana.transform.position.x + 10 && jeden.speed > 0){
						Instantiate(wyb, jeden.transform.position, Quaternion.identity);
						Destroy(jeden.gameObject);
					}
				}
				break;
			}
			if(powerUp != 4){
				powerUp = -1;
				cameraSR.sprite = null;
			}
		}
		if(Input.GetKey(KeyCode.D) || but[1])
		{
			// Setting but[1] here also lets keyboard input count as moving in the idle check
			// below.
			buty = but[1] = true;
			gr.AddForce(speed*Vector2.right);
			if(wLewo){
				giana.transform.localScale = new Vector3(Mathf.Abs(giana.transform.localScale.x),giana.transform.localScale.y);	
				StartCoroutine(zaw(true));
			}
			wLewo = false;
		}
		if(Input.GetKey(KeyCode.A) || but[0])
		{
			buty = but[0] = true;
			gr.AddForce(speed*Vector3.left);
			if(!wLewo){
				giana.transform.localScale = new Vector3(-Mathf.Abs(giana.transform.localScale.x),giana.transform.localScale.y);
				StartCoroutine(zaw(false));
			}
			wLewo = true;
		}
        if (isOn.ground)
        {
			// A jump needs ground contact, the end of the 0.2 s window and no upward speed. It
			// records the take-off height and opens a new window.
			if ((Input.GetKey(KeyCode.J) || but[2]) && Time.time > poczSkoku && gr.velocity.y < 0.01f){ // skok
				hPocz = giana.transform.position.y;
				playJump();
				StartCoroutine(skocz());
				poczSkoku =Time.time + 0.2f;
				isOn.ground = false;
            }
        }
		if(Input.GetKey(KeyCode.I)){// tajny bug by przejsc poziom mmm :/
			giana.transform.position += Vector3.right*2 + 0.1f*Vector3.up;
		}
		// Holding jump gives force 60 inside the window and 2 after it, so a longer press makes a
		// higher jump.
		if(Input.GetKey(KeyCode.J) || but[2]){	// jump						// przytrzymanie skoku
			if(Time.time < poczSkoku ){
				gr.AddForce(Vector2.up * 60.0f);
			}else{
				gr.AddForce (Vector2.up * 2);
			}

		}
		// While the end marker is off-screen, the camera snaps to player x + 1.2 and the clouds
		// move 0.8 of that shift for parallax. For example, player 50 and camera 49 moves the
		// camera 2.2 and the clouds 1.76. Once the marker is visible, only backward moves are
		// allowed.
		if(!koniec.GetComponent<Renderer>().isVisible){// poruszanie sie kamery i chmuru
			chmury.transform.Translate(0.8f*Vector2.right*(giana.transform.position.x + 1.2f - transform.position.x));
			transform.Translate(Vector2.right*(giana.transform.position.x + 1.2f - transform.position.x));
		}else{
			chmury.transform.Translate(0.8f*Vector2.right*(Mathf.Min(0,giana.transform.position.x + 1.2f - transform.position.x)));// i to idzie na wsteczny tryb kiedy nie mozna przesunac kamery
			transform.Translate(Vector2.right*(Mathf.Min(0,giana.transform.position.x + 1.2f - transform.position.x)));
		}

		// do stalej max predkosci
		if(Mathf.Abs(gr.velocity.x) > 5.3){
			gr.velocity = Mathf.Sign(gr.velocity.x)*Vector2.right*5.3f + Vector2.up*gr.velocity.y;
		}
		// Caps upward speed at 9, as horizontal speed is capped at 5.3 above.
		if(gr.velocity.y > 9){
			gr.velocity = new Vector2(gr.velocity.x,9);
		}

		// zmniejszanie skoku
		if(giana.transform.position.y - hPocz> 4.05f && (gr.velocity.y > 0)){
			if(gr.velocity.y > 0){
				gr.velocity = new Vector2(gr.velocity.x,gr.velocity.y*0.95f);
			}
		}

		//idle. nie rusza
		if(Mathf.Abs(gr.velocity.magnitude) < 0.2 && !but[0] && !but[1] && isOn.ground){
			stan();
		}
		// For one second after changeTime this turns the animator back on, even after stan stopped
		// it.
		if(changeTime + 1 > Time.time)
        {
			gianaA.enabled = true;
		}

		if(!isOn.ground){
			velo = gr.velocity.x;
		}else{
			if(velo != 0f){
				if(but[1]){gr.AddForce(0*Vector2.right);}
				if(but[0]){gr.AddForce(0*Vector2.right);}
			}
			velo = 0f;
		}
		//zerowanie przycisko
		but[0]=but[1]=but[2]=but[4] = false;

		//move to stage begin
		if(giana.transform.position.x < 0.5f){
			giana.transform.position = new Vector3(0.5f,giana.transform.position.y,0);
		}
		if(giana.transform.position.x + 1 > koniec.transform.position.x){
			giana.transform.position = new Vector3(koniec.transform.position.x - 1,giana.transform.position.y,0);
		}
		// The body is held still on scene 34.
		if(SceneManager.GetActiveScene().buildIndex == 34){
			gr.velocity = Vector2.zero;
		}
	}
	void stan(){
		gianaA.enabled = false;
		gianaSR.sprite = (changed)?stoj2:stoj;
	}
	public bool wGore(){
		return gr.velocity.y>0f;
	}

	/// <summary>
	/// Each of these objects survives scene loads, so scenes do not need their own copies.
	/// </summary>
	public void dont(){
		DontDestroyOnLoad(lewa);
		DontDestroyOnLoad(giana);
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(koniec);
		DontDestroyOnLoad(chmury);
		DontDestroyOnLoad(exit);
		DontDestroyOnLoad(iapp);
	}
	/// <summary>
	/// Records the scene index where the run ended and clears the typed name and the life counter.
	/// </summary>
	void gameoverF(){
		napis = string.Empty;
		gameover = true;
		stage = SceneManager.GetActiveScene().buildIndex;
		diamenty = 0;
		piekloniebo.obecny = 0;
	}

	/// <summary>
	/// Logs the death with the scene and a 10-unit x bucket, and clears the power-up. Each death
	/// after the grace period costs 100: 150 becomes 50 and the stage restarts, and the next death
	/// goes below zero, which ends the game and loads scene 34 with stage 1 queued.
	/// </summary>
	public void playGin(){
		Analytics.CustomEvent("gin", new Dictionary<string, object>
		                      {
			{ "posi"+SceneManager.GetActiveScene().buildIndex+"x"+((int)(giana.transform.position.x/10)), 1}
		});
		piekloniebo.obecny = 0;
		powerUp = -1;
		cameraSR.sprite = null;
		if(Time.time > (czasExit+1)){// bug polega na tym ze przeskakuje automatycznie na ostatni poziom
			if(Random.value > 0.5f && ads()){// money to money
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			}
			changed = false;
			int toLvl = SceneManager.GetActiveScene().buildIndex;
			diamenty -= 100;
			if(diamenty < 0){
				Analytics.CustomEvent("gameover", new Dictionary<string, object>
				                      {
					{ "level"+SceneManager.GetActiveScene().buildIndex, 1},
					{ "coins", PlayerPrefs.GetInt("coins",0)},
					{ "score", (int)scores}
				});
				gameoverF();
				nextLvl = 1;
				toLvl = 34;
			}
			GetComponent<AudioSource>().PlayOneShot(gin);
			gianaA.SetBool("change",false);
			gianaA.enabled=false;changed = false;
			restart(toLvl);
		}
	}
	public void playStrzala(){
		// Shows the icon for a stored power-up. Types 1 and 3 give their points at once and keep
		// no icon; 5 shares the clock icon with 2 but is tinted yellow.
		cameraSR.color = Color.white;
		cameraSR.sprite = null;
		switch(powerUp){
		case 1:
			scores += 100;
			break;
		case 2:
			cameraSR.sprite = zegarS;
			break;
		case 3:
			scores += 200;
			break;
		case 4:
			cameraSR.sprite = kroplaS;
			break;
		case 5:
			cameraSR.sprite = zegarS;
			cameraSR.color = Color.yellow;
			break;
		case 6:
			cameraSR.sprite = bombaS;
			break;
		}
		GetComponent<AudioSource>().PlayOneShot(strzala);}
	public void playKolo(){GetComponent<AudioSource>().PlayOneShot(kolo);}
	public void playUbij(){scores += 100;GetComponent<AudioSource>().PlayOneShot(ubij);}
	public void playZycie(){GetComponent<AudioSource>().PlayOneShot(zycie);}
	public void playDiament(){scores ++;
		diamenty++;
		// The test uses the combined counter, so a coin comes at every tens value, for example 219
		// to 220.
		if(diamenty%10 == 0){addCoins(1);}
		GetComponent<AudioSource>().PlayOneShot(diam);}
	public void playJump(){GetComponent<AudioSource>().PlayOneShot(jumpA);}
	public void playMurek(){scores += 10;GetComponent<AudioSource>().PlayOneShot(mur);}
}
