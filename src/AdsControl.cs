/*
 * Runs one persistent ad and offer-screen controller that shows interstitial ads at startup and
 * whenever the "displayads" preference is set to 1. It shares state with other scripts only
 * through PlayerPrefs keys such as "userrated", "destroycontrol", "upgradepower" and
 * "powerupgradedone". Once gameover is true, OnGUI draws a special-offer button, and pressing it
 * opens a full-screen offer page. All GUI coordinates are in a 2048x1536 layout scaled to the real
 * screen. The back button starts ShowMessage, which shows the "Congratulations" label for a while.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdsControl : MonoBehaviour
{
		private static AdsControl _instance;
		public GUIStyle specilaoffer;
		public GUIStyle backbutton;
		public GUIStyle showvideo;
		public GUIStyle rateus;
		public GUIStyle shareus;
		public GUIStyle textstyle;
		public GUIStyle healthstyle;
		public float originalWid = 2048f;
		public float originalHeig = 1536f;
		private Vector3 scale;
		public int x1;
		public int y1;
		public int x2;
		public int y2;
		public int x3;
		public int y3;
		public int x4;
		public int y4;
		public int x5;
		public int y5;
		public int x6;
		public int y6;
		public int x7;
		public int y7;
		public int x8;
		public int y8;
		public bool showoffer;
		public Texture2D Titletexture;
		public bool adavaialble;	
		public bool gameover;
		public bool userrated;
		public bool usershared;
		public bool showtext;
		private int messages;

		protected AdsControl ()
		{
		}

		public static AdsControl Instance {
				get { return _instance;}
				 
		}

		void Awake ()
		{		
				// If another AdsControl already exists, for example after a scene reload, this
				// copy destroys itself before claiming _instance, so the first one survives across
				// scenes.
				if (FindObjectsOfType (typeof(AdsControl)).Length > 1) {		
						Destroy (this.gameObject); 
						return;
				}
				_instance = this; 
				DontDestroyOnLoad (this.gameObject); 
				
		}

		public void showAds ()
		{		
				// The integer Random.Range excludes its upper bound, so each branch runs about
				// half the time, and both branches end by showing the same ad.
				if (Random.Range (0, 2) == 0) {
						AppTrackerAndroid.loadModule ("inapp");
						AdBuddizBinding.ShowAd ();
				} else {
						InMobiAndroid.showInterstitial ();
						AdBuddizBinding.ShowAd ();
				}
		}

		void Start ()
		{
			
				adavaialble = false;
				gameover = false;
				showtext = false;
				if (PlayerPrefs.HasKey ("userrated")) {
						if (PlayerPrefs.GetInt ("userrated") == 0) {
								userrated = false;
						} else {
								userrated = true;

						}
				} else {
						// A missing key is stored as 0, so later reads find an explicit "not
						// rated" value.
						PlayerPrefs.SetInt ("userrated", 0);
						userrated = false;
				}


				AppTrackerAndroid.startSession ("YOUR_APPTRACKER_API_KEY");
				AppTrackerAndroid.loadModuleToCache ("inapp");
				showAds ();
		}


		void FixedUpdate ()
		{
				// This polls a flag set outside this class, and resetting it to 0 afterwards means
				// each request shows ads only once.
				if (PlayerPrefs.GetInt ("displayads") == 1) {						
						PlayerPrefs.SetInt ("destroycontrol", 1);
						InMobiAndroid.destroyBanner ();
						showAds ();
						PlayerPrefs.SetInt ("displayads", 0);
				}
				
		}

		void OnGUI ()
		{

				// With a 1024x768 screen the scale is 0.5 on each axis, so the offer button at
				// (38,921) is drawn at (19,460.5).
				scale.x = Screen.width / originalWid; // calculate hor scale
				scale.y = Screen.height / originalHeig; // calculate vert scale
				scale.z = 1;
				// The old matrix is restored at the end so that other GUI code is not scaled.
				Matrix4x4 oldMat = GUI.matrix; // save current matrix
// substitute matrix - only scale is altered from standard
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
				GUI.depth = -1;
				if (gameover) {
						if (!showoffer) {
								if (GUI.Button (new Rect (38, 921, 465, 625), "", specilaoffer)) {
										showoffer = true;
								}
						} else {
								GUI.DrawTexture (new Rect (-10, -10, 2081, 1558), Titletexture);
				if (GUI.Button (new Rect (25, 1293, 203, 230), "", backbutton)) {
											showoffer = false;
											if(PlayerPrefs.GetInt("powerupgradedone") == 1)
											{
													StartCoroutine(ShowMessage(2f));
													
											}
											
											if (PlayerPrefs.GetInt ("userrated") == 1) {
													StartCoroutine(ShowMessage(2f));
											}
										}
						if (GUI.Button (new Rect (1547, 739, 328, 297), "", rateus)) {							
										PlayerPrefs.SetInt ("userrated", 1);
										Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game"); 
								}
						if (GUI.Button (new Rect (593, 791, 269, 261), "", shareus)) {							
										usershared = true;
										Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game"); 
								}
				if (GUI.Button (new Rect (134, 791, 269, 261), "", healthstyle)) {
										 
										// When adavaialble is true, the upgrade is requested
										// through a flag, and otherwise the upgrade is marked done
										// and the store page opens.
										if (adavaialble) {
												PlayerPrefs.SetInt ("upgradepower", 1);
										} else {
												PlayerPrefs.SetInt ("powerupgradedone", 1);
 								Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
										}
								}
						}
						
						if(showtext)
						{
							GUI.Label(new Rect(371,615,233,203),"Congratulations",textstyle);
							
						}
				}
				GUI.matrix = oldMat; // restore matrix
		}
		
		/// <summary>
		/// Each call shows the label for delay seconds; while calls overlap, it stays until the
		/// last one ends.
		/// </summary>
		IEnumerator ShowMessage(float delay) {
			messages++;
			showtext = true;
			yield return new WaitForSeconds(delay);   //Wait
			// With two calls one second apart and delay 2, the count goes 1, 2, then 1 (still
			// shown), then 0 (hidden).
			showtext = --messages > 0;
		}
	
	
}
