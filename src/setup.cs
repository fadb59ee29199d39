using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Places screen edges, the platform spawn and the top walls, and holds game state that other
/// scripts read statically.
/// </summary>
public class setup : MonoBehaviour
{
    public Camera mainCam; //points to the camera
    public Transform Platform; //points to where the object spawns
    public GameObject plat; //prefab stored
    public Transform PlayerRoot; //position of the big circle
    public GameObject[] Platformn; //prefab is cloned into an array that can be used by the script
    public Collider2D lino; //the line in the middle of the planes
    public GameObject traip; //spawns the line
    public int SpawnIndex; //counts the number of cloned 
    public KeyCode rest; //keycode to reset the game
    /// <summary>
    /// Despite the names, LeftEdge is moved to the right screen edge and RightEdge to the left
    /// below.
    /// </summary>
    public Transform LeftEdge; //border of right
    public Transform RightEdge; //border of left
    public Transform BottomEdge;  //border of bottom
    public Transform BottomEdgePoint;  //border of bottom which position is always consistant
    public GameObject platn;  //the grey platform
    public static float Velocity = 0;  //velocity of green platform
    // GUI settings: skin, gameOverTrue
    public GUISkin TheSkin;
    public bool raz = true;
    public static bool GameOverFlag;
    public static bool IsPaused;
    // SpawnTarget stuff
    public float[] vely; //where to spawn the grey platform in y axis
    public float[] velx; //where to spawn the grey platform in x axis
    public float[] vela;
    public bool been; //spawn(grey platform) regulator
    /// <summary>
    /// Game-over countdown in seconds; static, so it keeps its value across scene loads unless
    /// reset.
    /// </summary>
    public static float timer = 14; //timer for game over to try change
    public bool reser;
    public KeyCode ScreenshotKey;
    public int ScreenshotCount;
    //chaging materials
    public Material SecondMaterial;
    public Material LightMaterialC;
    public Material svjetlom;
    public GameObject Thendp;
    public GameObject Thends;
    public GameObject Thendl;
    public GameObject[] Thendy;
    public Vector2 rych;
    public static float YStep;
    public static float YSpacing;
    public static float XExtent;
    public static bool specim;
    public Sprite zajac;
    public Sprite koula;
    //ouska
    public GameObject ouskom;
    public GameObject MonkeyEarB;
    public GameObject ouskoc;
    public GameObject MonkeyEarD;
    //sound
    public AudioClip monkey;
    public AudioClip dube;
    //carrot
    public Sprite carrot;
    public Sprite carotp;
    public Sprite kvapla;
    public Sprite normam;
    public Material norma;
    public Material svetlo;
    public GameObject svetlom;
    public GameObject svetloc;
    public Component[] circel;
    public TrailRenderer rain;

	public float ColorR;
    public float ColorG;
    public float ColorB;
    public bool bouja;
    public bool rast;
    public bool gast;
    public bool bast;
    public static string HighScore;
    public TextAsset txt;
    public string content;
    void Start()
    {
        SendMessage("RequestBanner"); // starts ads
        try
        {
            // A relative path resolves against the working directory; on a failed read the message
            // is printed and start-up continues. HighScore ends up holding the last line of the
            // file.
            var sr = new StreamReader("Assets/Score.txt");//where is the file on pc
            var line = sr.ReadLine();

            //Read the first line of text

            while (line != null)
            {
                //Continue to read until you reach end of file
                print(line); //write line to console
                //Read the next line
                HighScore = line;
                line = sr.ReadLine();
            }
            //close the file
            sr.Close();
        }
        catch (Exception e)
        {
            print("The file could not be read:");
            print(e.Message);
        }
        //assign prefab to array
        Platformn = new GameObject[100];
        Thendy = new GameObject[100];
        //right edge of screen
        var lol = LeftEdge.position;
        lol.y = 0;
        LeftEdge.position = lol;
        // Screen x of Screen.width maps to the world x of the right edge of the view.
        var ne = mainCam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x; //max x position
        var ny = LeftEdge.position;
        ny.x = ne;
        LeftEdge.position = ny;
        //left edge
        var pb = RightEdge.position;
        pb.y = 0;
        RightEdge.position = pb;
        var le = mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).x;
        var py = RightEdge.position;
        py.x = le; //min x position
        RightEdge.position = py;
        //bottom edge of screen
        var dy = BottomEdge.position;
        dy.x = 0;
        BottomEdge.position = dy;
        var be = mainCam.ScreenToWorldPoint(new Vector3(0,0,0)).y;//min y position
        var dw = BottomEdge.position;
        dw.y = be;
        BottomEdge.position = dw;

        //position bottom of plane
        var bb = BottomEdge.position.y;
        var yy = BottomEdgePoint.position;
        yy.y = bb; //min y position
        BottomEdgePoint.position = yy;

        //positions the platform inside these bounds
        var lw = UnityEngine.Random.value < 0.5 ? UnityEngine.Random.Range(PlayerRoot.position.x + 3, PlayerRoot.position.x +(LeftEdge.position.x - plat.GetComponent<BoxCollider2D>().size.x/2)) : UnityEngine.Random.Range(PlayerRoot.position.x + (RightEdge.position.x + plat.GetComponent<BoxCollider2D>().size.x/2), PlayerRoot.position.x - 3);
        var PX = Platform.position;
        PX.x = lw;
        Platform.position = PX;
        PlatformToTop();

        //position the top walls
        var stek = LeftEdge.position.x - Thendl.renderer.bounds.extents.x/1.5f;
        var wejt = Thendl.rigidbody2D.position;
        wejt.x = stek;
        Thendl.rigidbody2D.position = wejt;
        var waft = Thends.rigidbody2D.position;
        waft.x = 0;
        Thends.rigidbody2D.position = waft;
        var ke = RightEdge.position.x + Thendp.renderer.bounds.extents.x/1.5f;
        var reug = Thendp.rigidbody2D.position;
        reug.x = ke;
        Thendp.rigidbody2D.position = reug;

        //remove gravity
        Thendl.rigidbody2D.gravityScale = 0;
        Thends.rigidbody2D.gravityScale = 0;
        Thendp.rigidbody2D.gravityScale = 0;
        // YStep is the vertical distance from each wall template to a row, starting at the wall
        // half-height plus 1.5 and growing by the same amount per row.
        YStep = Thends.renderer.bounds.extents.y+1.5f;
        YSpacing = YStep;
        XExtent = Thends.renderer.bounds.extents.x;
        //calling the top walls 
        for (var d = 0; d <= 44; d += 3)
        {
            // Spawned at a fixed depth, then moved onto the template's x and raised by YStep.
            Thendy[d] = Instantiate(Thendl, mainCam.ScreenToWorldPoint(new Vector3(0, 0, 9.073247f)), Quaternion.identity) as GameObject;
            var posx3 = Thendl.rigidbody2D.position.x;
            var drav3 = Thendy[d].rigidbody2D.position;
            drav3.x = posx3;
            Thendy[d].rigidbody2D.position = drav3;
            var posy3 = Thendl.rigidbody2D.position.y + YStep;
            var drav4 = Thendy[d].rigidbody2D.position;
            drav4.y = posy3;
            Thendy[d].rigidbody2D.position = drav4;
  
            Thendy[d + 1] = Instantiate(Thends, mainCam.ScreenToWorldPoint(new Vector3(0, 0, 9.073247f)), Quaternion.identity) as GameObject;
            var posx4 = Thends.rigidbody2D.position.x;
            var drav5 = Thendy[d+1].rigidbody2D.position;
            drav5.x = posx4;
            Thendy[d+1].rigidbody2D.position = drav5;
            var posy4 = Thends.rigidbody2D.position.y + YStep;
            var drav6 = Thendy[d+1].rigidbody2D.position;
            drav6.y = posy4;
            Thendy[d+1].rigidbody2D.position = drav6;
        
            Thendy[d + 2] = Instantiate(Thendp, mainCam.ScreenToWorldPoint(new Vector3(0, 0, 9.073247f)), Quaternion.identity) as GameObject;
            var posx5 = Thendp.rigidbody2D.position.x;
            var drav7 = Thendy[d+2].rigidbody2D.position;
            drav7.x = posx5;
            Thendy[d+2].rigidbody2D.position = drav7;
            var posy5 = Thendp.rigidbody2D.position.y + YStep;
            var drav8 = Thendy[d + 2].rigidbody2D.position;
            drav8.y = posy5;
            Thendy[d + 2].rigidbody2D.position = drav8;
            YStep += YSpacing;
        }
	}
    void PlatformToTop()
    {
        // 20 pixels above the top of the screen, so the platform spawns out of view.
        var wn = mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height + 20, 0)).y;
        var pw = Platform.position;
        pw.y = wn;
        Platform.position = pw;
    }
    void Update()
    {
        //the world moves only while the game runs; stopping it then pauses
        if (GameManager.start)
        {
            Time.timeScale = 1;
            IsPaused = true;
        }
        else
            Time.timeScale = 0;
        //reset
        if (GameManager.reser || Input.GetKey(rest))
        {
            GameManager.playerScore = 0;
            GameManager.lose = false;
            GameOverFlag = false;
            timer = 14;
            for (var i = 0; i < SpawnIndex; i++)
                Destroy(Platformn[i]);
            SpawnIndex = 0;
            PlatformToTop();
            plat.rigidbody2D.velocity = Vector2.zero;
            IsPaused = false;
            GameManager.reser = false;
        }
        Velocity = plat.rigidbody2D.velocity.magnitude;
        //the green platform crossed the bottom: a point, a grey platform, and back to the top
        if (bottomWall.HasHitPlatform)
        {
            GameManager.playerScore++;
            var at = new Vector3(velx[SpawnIndex % velx.Length], vely[SpawnIndex % vely.Length], 0);
            Platformn[SpawnIndex] = Instantiate(platn, at, Quaternion.identity) as GameObject;
            SpawnIndex++;
            PlatformToTop();
            bottomWall.HasHitPlatform = false;
        }
        //game over while the platform is too slow
        if (GameManager.start && !GameOverFlag)
        {
            GameManager.lose = Velocity <= 1;
            if (!GameManager.lose)
                timer = 14;
            else
            {
                timer -= Time.deltaTime;
                if (timer <= 0)
                {
                    timer = 0;
                    GameOverFlag = true;
                }
            }
        }
    }
}
