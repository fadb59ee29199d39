/*
 * Runs the game's menus and HUD through public static flags (start, instruct, info, reser, lose,
 * playerScore) that setup and PlayerController also read or write. Update turns key presses into
 * flag changes and shows or hides the banner, while OnGUI redraws every frame and picks one screen
 * from the flag combination plus setup.IsPaused. Because setup sets IsPaused once play starts and
 * clears it only on reset, leaving play shows the pause screen rather than the title screen. Reset
 * here only raises reser, and setup's Update does the work and clears it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
public static int playerScore;
	public static bool lose;
	public GUISkin TheSkin;
	public GUISkin back;
	public static bool start;
	public static bool instruct;
	public static bool info;
	public static bool reser;
	public static bool TapPressed;
	public Texture2D btn;
	public KeyCode enter;
	public KeyCode HowToKey;
	public KeyCode InfoKey;
	public KeyCode EscapeKey;
	public int siza;
	public bool BannerShown;
	public string mutn="";
	public Camera mainCam;
	public KeyCode mutm;
    void Start()
    {
        mutn = "MUTE";
    }
    void Update()
    {
        if (Input.GetKeyDown(mutm))
        {
            // Toggles the camera's AudioSource mute and keeps mutn, the mute button's caption,
            // matching the new state.
            if (!mainCam.audio.mute)
            {
                mainCam.audio.mute= true;
                mutn = "UNMUTE";
            }
            else
            {
                mainCam.audio.mute= false;
                mutn = "MUTE";
            }
        }
        // if game not running
        if (!start)
        {
			// BannerShown keeps ShowBanner to one SendMessage per stay in the menus instead of one
			// per frame; a component on this GameObject must handle the message.
			if (!(BannerShown)){  //ads back
				SendMessage("ShowBanner");
				BannerShown=true;
			}
            //if space key is down
            if (Input.GetKey(enter) && !instruct && !info)
            {
                // The checks run in order, so START wins when several keys are held, and each
                // guard stops a second screen from opening over the one already shown.
                start = true;
            }
            else if (Input.GetKey(HowToKey) && !start && !info)
            {
                instruct = true;
            }
            else if (Input.GetKey(InfoKey) && !instruct && !start)
            {
                info = true;
            }
        }
        if (start)
        {
			
			// If start was set earlier in this same Update, the banner is hidden in the same
			// frame.
			if (BannerShown){ //hides ads
				SendMessage("HideBanner");
				BannerShown=false;
			}
			
            //pauses game
            if (Input.GetKey(EscapeKey))
                start = false;
        }
        // Escape is read with GetKey, so holding it on any screen keeps clearing that screen's
        // flag every frame.
        if (instruct && Input.GetKey(EscapeKey))
            instruct = false;
        if (info && Input.GetKey(EscapeKey))
            info = false;
    }
    //displaying gameOver text
    void OnGUI()
    {
		
		
		//font size
		TheSkin.label.fontSize = (int)(Screen.width/11.5f);
		// Buttons and labels share one size unit taken from the screen width; a screen 1150 pixels
		// wide gives siza = 100.
		TheSkin.button.fontSize = (int)(Screen.width/11.5f);
		//font siza	
		siza = TheSkin.label.fontSize;
		//font settings
        GUI.skin = TheSkin;
        GUI.contentColor = Color.white;
		
		GUI.skin = back;
		// Square back button in the bottom-left corner, siza on each side; it clears all three
		// flags, which returns to the title or pause screen.
		if (GUI.Button(new Rect(0,Screen.height-siza,siza,siza),"")){
			if (start)
				start=false;
			if (instruct)
				instruct=false;
			if (info)
				info=false;
		}
		
		//HIDEN BUTTON
		GUI.skin = TheSkin;
        // An alpha of 0.05 makes the TAP! text almost invisible.
        GUI.contentColor = new Color(1,1,1,0.05f);
		// The skin asset is shared, so the removed background must be put back after this button,
		// or every button drawn later would also lose it.
		TheSkin.button.normal.background = null;
		// Covers the bottom-right area, 2·siza wide and siza tall; TapPressed is only ever set to
		// true here.
		if (GUI.Button(new Rect(Screen.width-siza*2,Screen.height-siza,siza*2,siza), "TAP!" )){
			TapPressed=true;
			Debug.Log(TapPressed);
		}
		TheSkin.button.normal.background = btn;
		
        //before the game starts
        GUI.contentColor = Color.white;
        
			//main screen
			if (!start && !instruct && !info && !setup.IsPaused) {
				TheSkin.label.alignment= TextAnchor.UpperCenter;
				GUI.Label(new Rect(0,Screen.height/4-siza*2.5f,Screen.width,siza+3), "duet game");
				// The left edge is siza·(5/2.14) ≈ 2.34·siza left of centre; with siza = 100 on a
				// 1150-wide screen the button spans x 341 to 841.
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4-siza,siza*5,siza+3), "START" ))
				{
					start=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+8,siza*5,siza+3), "HOW TO" ))
				{
					instruct=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza+16,siza*5,siza+3), "INFO" ))
				{
					info=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza*4+32,siza*5,siza+3), "DONATE <3" ))
				{
					Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
				}
				// Does the same toggle as the mute key in Update, so either control keeps mutn in
				// step.
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza*2+24,siza*5,siza+3), mutn ))
				{
	            if (!mainCam.audio.mute)
	            {
	                mainCam.audio.mute= true;
	                mutn = "UNMUTE";
	            }
	            else
	            {
	                mainCam.audio.mute= false;
	                mutn = "MUTE";
	            }
				}
			}
			//pause
				else if (!start && !instruct && !info && setup.IsPaused)
			{
				TheSkin.label.alignment= TextAnchor.UpperCenter;
				GUI.Label(new Rect(0,Screen.height/4-siza*2.5f,Screen.width,siza+3), "Game paused");
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4-siza,siza*5,siza+3), "RESUME" ))
				{
					start=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+8,siza*5,siza+3), "HOW TO" ))
				{
					instruct=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza+16,siza*5,siza+3), "INFO" ))
				{
					info=true;
				}
				// Sets only the flag here; setup's Update acts on it.
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza*2+24,siza*5,siza+3), "Reset" ))
				{
					reser=true;
				}
				if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza*5+32,siza*5,siza+3), "DONATE <3" ))
				{
					Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
				}
						if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/4+siza*3+32,siza*5,siza+3), mutn ))
				{
		            if (!mainCam.audio.mute)
		            {
		                mainCam.audio.mute= true;
		                mutn = "UNMUTE";
		            }
		            else
		            {
		                mainCam.audio.mute= false; 
		                mutn = "MUTE";
		            }
				}
			}
			//in game
       	    else if (start && !instruct && !info )
            {
				TheSkin.label.alignment= TextAnchor.UpperLeft;
                // Shows the score in the top-right corner; it is set to 0 by reset and raised by
                // setup each time the platform reaches the bottom.
                GUI.Label(new Rect(Screen.width-siza*(9/2.14f),20,siza*(9/2.14f),siza+3), "Score="+playerScore);
				GUI.contentColor=new Color(0.1f,0.3f,0.1f);
                // Velocity is the green platform's speed as measured by setup; at 1 or less setup
                // sets lose.
                GUI.Label(new Rect(20,20,siza*5,siza+siza/4), "V="+setup.Velocity);
                //dying
                if (lose)
                {
                    GUI.contentColor=Color.white;
                    //timer
                    if (setup.timer>0)
                    {
                        TheSkin.label.alignment = TextAnchor.UpperCenter;
                        // "F0" rounds the remaining time to whole seconds, so 3.6 shows as 4.
                        GUI.Label(new Rect(0, Screen.height/2-siza*6, Screen.width, Screen.height), "GAME OVER\nin "+setup.timer.ToString("F0")+" sec\nor try to recover\nvia speeding up");
                        if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/2-siza+34,siza*5,siza+3), "Reset" ))
                        {
                            reser=true;
                        }
                        
                    }
                    else
                    {
                        // The timer has run out and setup has set GameOverFlag, so lose stays true
                        // until reset.
                        TheSkin.label.alignment = TextAnchor.UpperCenter;
                        GUI.Label(new Rect(0, Screen.height/2-siza*6, Screen.width, Screen.height), "GAME OVER");
                        if (GUI.Button(new Rect(Screen.width/2-siza*(5/2.14f),Screen.height/2-siza*4,siza*5,siza+3), "Reset" ))
                        {
                            reser=true;
                        }
                    }
                }
            }
            //instructions
       	    else if (!start && instruct && !info)
            {
				// The smaller size lasts only for the rest of this frame, because OnGUI sets the
				// label size again at its start.
				TheSkin.label.fontSize = Screen.width/16;
				TheSkin.label.alignment= TextAnchor.UpperLeft;
                GUI.Label(new Rect(Screen.width/2-11.5f*(siza/2.14f),Screen.height/4-siza*2.5f,Screen.width,siza*20), 
                          "1-control the circles\n  with tapping\n  left and right\n2-in the upper left\n  corner of the screen\n  is the velocity of the\n  green platform.\n  this needs to be higher\n  than 1 in order to get\n  more points\n3-you get one point\n  everytime the green\n  platform crosses the\n  bottom of the screen\n4-it also causes to spawn\n  a new grey platform\nremember to have fun!!!");
            }
            //info
       	    else if (!start && !instruct && info)
            {
                TheSkin.label.alignment= TextAnchor.UpperCenter;
				TheSkin.label.fontSize = Screen.width/16;
                GUI.Label(new Rect(0,Screen.height/4-siza*2.5f,Screen.width,siza*20), 
                          " this game was constructed and \nprogrammed by qualevio in\napproximately 4 weeks by using\nunity free. i love doing games\nand programming. so, if you\nliked this and want more games,\nplease donate.\nand thanks for playing.\nhope you enjoyed it\n\nMusic:\n\"Monkeys Spinning Monkeys\"\nand \"Dub Eastern\" by\nKevin MacLeod(incompetech.com)\nLicensed under Creative\nCommons: By Attribution 3.0");
            }
    }
}
