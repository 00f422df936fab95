/*
 * Controls the player in a runner minigame. startminigame gives 3 lives and a 3-second countdown.
 * Update ticks the countdown down, then starts the run animation and sets the static startgame
 * flag. Every frame, Update shows the heart icons for mang and tests the ground with an overlap
 * circle. On the ground, W jumps and S crouches for 0.5 seconds by swapping the active collider
 * box. In the air, S raises the gravity scale for a faster fall.
 */
using UnityEngine;

using UnityEngine.UI;

public class playerctrl : MonoBehaviour
{
    public Text textreset;
    public GameObject[] traitim;
    public float mang;
    public GameObject text;
    public Text textdemnguopc;
    private float indexstart;
    /// <summary>
    /// Static, so it is one value for all instances. This class only ever sets it to true.
    /// </summary>
    public static bool startgame;
    private bool cancui;
    private float indexdelay;
    public GameObject[] boxcoli;

    public Animator khoijump;
    public Animator khoiup;
    public GameObject point;

    public Animator khoisau;
    public Animator anm;

    public float jumpspeed=3;
    public float speed = 5;

    public Rigidbody2D rg;

    public Transform groundcheck;
    public float groundceckradius;
    public LayerMask groundlayer;
    bool isground;
    // Start is called before the first frame update
    void Start()
    {
        mang = 3;
        cancui = true;
        anm = GetComponent<Animator>();
    }


    // Update is called once per frame
    void Update()
    {
        if(!startgame)
        {
            anm.SetBool("run", false);
        }
        if (mang > 0)
        {
            textreset.text = "リセット";
        }
        else
        {
            textreset.text = "戻る";
        }
        // Hearts update only for the exact values 3, 2, 1 and 0; any other mang leaves them as
        // they were.
        if(mang ==3)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(true);
            traitim[2].SetActive(true);
        }
        if(mang ==2)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(true);
            traitim[2].SetActive(false);
        }
        if(mang==1)
        {
            traitim[0].SetActive(true);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
        if(mang ==0)
        {
            traitim[0].SetActive(false);
            traitim[1].SetActive(false);
            traitim[2].SetActive(false);
        }
        // The cast truncates, so 2.7 seconds left displays as "2" and the last second shows "0".
        textdemnguopc.text = "" + (int)indexstart;
        if (indexstart > 0)
        {
            text.SetActive(true);
            indexstart -= Time.deltaTime;
            // Runs once, on the frame the countdown crosses zero, because indexstart is then no
            // longer above zero.
            if(indexstart<=0)
            {
                anm.SetBool("run", true);
                text.SetActive(false);
                startgame = true;
                khoisau.SetBool("phun", true);
            }
        }
        if(indexdelay >0)
        {
            // When the crouch timer expires, boxcoli[1] is shown again in place of boxcoli[0], and
            // crouching is allowed again.
            indexdelay -= Time.deltaTime;
            if(indexdelay <=0)
            {
                cancui = true;
                boxcoli[1].SetActive(true);
                boxcoli[0].SetActive(false);
                anm.SetBool("cui", false);
            }
        }
        if(!isground)
        {
            
            khoiup.SetBool("run", true);
            if(Input.GetKeyDown(KeyCode.S) && cancui)
            {
                // Fast-fall while airborne; the landing branch below puts gravityScale back to 1.
                rg.gravityScale = 6;
            }
        }
        if(isground)
        {
            rg.gravityScale = 1;
            khoiup.SetBool("run", false);
        }
            khoijump.SetBool("run", isground);
        // isground is refreshed here, after the air and ground branches above. Those branches
        // therefore act on the previous frame's result, while the jump and crouch checks below use
        // the new one.
        isground = Physics2D.OverlapCircle(groundcheck.position, groundceckradius, groundlayer);
        if (Input.GetKeyDown(KeyCode.W) && isground)
        {
            
            rg.velocity = new Vector2(rg.velocity.x, jumpspeed);


        }

        if (Input.GetKeyDown(KeyCode.S) && isground && cancui)
         {
            boxcoli[0].SetActive(true);
            boxcoli[1].SetActive(false);
            anm.SetBool("cui", true);
            // Starts the 0.5-second crouch timer, and cancui blocks a second crouch until it runs
            // out.
            indexdelay = 0.5f;
            cancui = false;
        }
        anm.SetBool("jump", isground);
      
    }
    public void startminigame()
    {
        mang = 3;
        indexstart = 3;
    }
}
