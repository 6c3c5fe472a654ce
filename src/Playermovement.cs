/*
 * Runs the human-controlled fighter in a one-on-one match. Startnow caches the level, the opponent
 * and the hit controller, sets the special-move thresholds and creates helper objects for the
 * centre point and camera. Other code then calls FixedUpdateMe each tick: it keeps both fighters
 * apart and inside the arena, moves the camera, and then reads attack and walk input unless an
 * intro, finish or ready state blocks it. The intro, special-move and finish cutscenes move the
 * camera parent along child marker positions with iTween. In multiplayer, actions are packed into
 * the Setinputvalues string array, where "-1" means no action; each slot is set, sent through
 * GameScreen and set back to "-1". Startnow has to run before FixedUpdateMe, because the cached
 * transforms and Centerpointobj are only created there.
 */
using UnityEngine;
using System.Collections.Generic;

public class Playermovement : MonoBehaviour
{
    #region Public Declarations

    /// <summary>
    /// Order matters: it matches Allnames, and Getindexvalue turns a fighter's position here into
    /// the 1-based Playerindexvalue.
    /// </summary>
    public enum Playernames
    {
        Boyanepote,
        Christmasbot,
        Cleaver,
        Communistsmasher,
        Coyote,
        Driller,
        Executioner,
        Garammasala,
        Gunner,
        Liberty,
        Maxstrong,
        Redsparrow,
        Sandman,
        Sumoistnoodle,
        Sunshinegirl
    }
    public Playernames Selectname;
    
    [HideInInspector]
    public Playerhitcontroller _playerhitcontroller;
    [HideInInspector]
    public AIplayercontroller _AIplayercontroller;
    [HideInInspector]
    public Leveltarget _leveltarget;
    // Animator obj
    public Animator Playeranim;
    public GameObject _Playerhand;
    public GameObject _playerlookobj;

    public int[] Damagevalues;
    public GameObject[] Punchparticles;
    public GameObject[] Hitparticle;
    public GameObject[] Specialparticles;
    [HideInInspector]
    public float[] Attacktimer;
    public bool Isintro;
    public bool Canattack;
    public bool Isspecialmove;
    public bool Isplayerspecialmove;
    public bool Isfinishmatch;
    public bool Isshieldenable;
    public bool Isplayerattacking;
    public bool Isattacking;
    public bool Isblocking;
    public bool Isforward;
    public bool Isreverse;
    public bool Ismovenow;
    /// <summary>
    /// Positive values make Movementfunction allow an attack once the fighters are within
    /// Distancebetweenotherplayer; zero or negative values always clear Canattack.
    /// </summary>
    public float Movementoffset;
    public float Cameraoffsetz_value;
    
    /// <summary>
    /// Startnow and Specialmove reset Fatalmovecount to 0; Startnow sets Fatalmovetargetvalue to 70
    /// to 75 percent of the lower starting health.
    /// </summary>
    public float Fatalmovecount;
    public float Fatalmovetargetvalue;
    // Player movement vars
    public string Playername = "Boyanepote";
    /// <summary>
    /// Maximum health; Startnow copies it into the hit controller and Addhealthnow never heals
    /// above it.
    /// </summary>
    public int Playerhealthvalue = 100;
    public int Playerindexvalue;
    /// <summary>
    /// 1 normally and 2 while a power punch is active; DisablePowerpunch sets it back to 1 after 10
    /// seconds.
    /// </summary>
    public int Powerpunch = 1;
    /// <summary>
    /// The default of 100 is overwritten in Startnow with a multiple of the lower starting health.
    /// </summary>
    public float Powepunchenabltarget = 100;
    public float Enablepowepunchcount;
    public float Shieldenabletarget = 100;
    public float Enableshieldcount;
    [HideInInspector]
    public Renderer[] Childobjs;
    public bool Iscontinuosmove;
    [HideInInspector]
    public List<GameObject> Allshieldobj;

    // Fight vars
    [HideInInspector]
    public int Player_Heavyattackcount = 1;
    [HideInInspector]
    public int Player_Lightattackcount = 1;
    // Click vars
    [HideInInspector]
    public bool[] Clickvalues;
    [HideInInspector]
    public float[] Clickdelay;
    // Pos vars
    public GameObject Centerpointobj;
    public GameObject camfollowobj;
    public GameObject Camlookobj;
    public float Distancebetweenotherplayer = 2.5f;
    //Trail obj
    public Xft.XWeaponTrail[] _xtrails;
    //Particle Handler
    public Particlehandler _particlehandler;
    //Health increase value
    private int Addedhealthvalue;
    
    #endregion

    #region Private Declarations

    /// <summary>
    /// Network slots: 0 is walk direction ("1" forward, "0" reverse), 1 and 2 are heavy and light
    /// attack counts, 4 is block ("1" or "0"), 5 is power ("1" power punch, "0" shield, "2" special
    /// move). Slots 6 and 7 start at "100" and are only sent with a special move.
    /// </summary>
    public string[] Setinputvalues;
    public bool Iseventtriggered;
    /// <summary>
    /// Same order as the Playernames enum, so that array position plus one gives Playerindexvalue.
    /// </summary>
    string[] Allnames = new string[15] { "Boyanepote", "Christmasbot", "Cleaver", "Communistsmasher", 
        "Coyote", "Driller", "Executioner", "Garammasala", "Gunner", "Liberty", "Maxstrong", 
        "Redsparrow", "Sandman", "Sumoistnoodle", "Sunshinegirl" };
    float[] _Distancearr = new float[15] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1.8f, 2, 1.8f };
    /// <summary>
    /// Row is Playerindexvalue - 1 and column is the opponent's index - 1. Finddistance subtracts
    /// Offsetvalue from the entry. For example, player 1 against opponent 6 reads row 0, column 5:
    /// 2.25 - 0.2 = 2.05.
    /// </summary>
    float[,] _Calculatedistance = new float[15, 15] {
        {2,2,2,2,2,2.25f,2,2,2,2,2.15f,2,1.6f,2.15f,1.6f},
        {2,2,2,2,2,2,2,2,2,2,2.15f,2,1.6f,2,1.6f},
        {2.15f,2.15f,2.15f,2.15f,2.15f,2.15f,2.15f,2.15f,2.15f,2,2.15f,2,1.6f,2.15f,1.6f},
        {2.15f,	2,2.15f,2.25f,2.15f,2.15f,2.15f,	2.15f,2.15f,2.15f,	2.2f,2.15f,	1.8f,2.2f,	1.8f},
        {2.15f,	2.15f,2.15f,	2.15f,	2.2f,	2.2f,	2.15f,	2.2f,	2.2f,	2.2f,	2.15f,	2.1f,	1.8f,	2.2f,	1.8f},
        {2.15f,	2.15f,2.15f,	2.2f,	2.2f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.1f,	1.8f,	2.15f,	1.8f},
        {2,	2,	2,	2.15f,	2.15f,	2.1f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.1f,	1.8f,	2.2f,	1.8f},
        {2.1f,	2.15f,	2.15f,	2.1f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.15f,	2.1f,	1.8f,	2.15f,	1.8f},
        {2.1f,	2,	2.1f,	2,	2,	2.1f,	2.1f,	2.1f,	2.1f,	2.1f,	2.15f,	2,	1.8f,	2.15f,	1.6f},
        {2.1f,	2,	2.1f,	2,	2,	2.1f,	2.1f,	2.1f,	2.1f,	2.1f,	2.15f,	2,	1.8f,	2.15f,	1.6f},
        {2.1f,	2.1f,	2.1f,	2.15f,	2.1f,	2.1f,	2.15f,	2.1f,	2.1f,	2.1f,	2.15f,	2,	1.8f,	2.15f,	1.8f},
        {1.8f,	1.8f,	1.8f,	2,	1.8f,	2,	1.9f,	1.9f,	1.9f,	1.9f,	1.9f,	2,	1.6f,	2,	1.6f},
        {1.6f,	1.6f,	1.6f,	1.8f,	1.6f,	1.8f,	1.8f,	1.8f,	1.8f,	1.8f,	1.8f,	1.8f,	1.6f,	1.8f,	1.6f},
        {2.15f,	2,	2.15f,	2.2f,	2.2f,	2.15f,	2.2f,	2.15f,	2.15f,	2.15f,	2.15f,	2,	1.8f,	2,	1.8f},
        {2,	2,	2,	2,	2,	2,	2,	2,	2,	2,	2,	2,	2,	2,	2}
    };
    Vector3 pos;
    Vector3 pos1;
    Vector3 currentpos;
    Vector3 Centerpos;
    Vector3 rot;
    Vector3 Newdir;
    bool Isreached;
    float dist;
    /// <summary>
    /// Subtracted in Finddistance and added back in Makeplayersclose, so a special move places the
    /// opponent at the full table distance.
    /// </summary>
    float Offsetvalue = 0.2f;
    bool Ismoving;
    /// <summary>
    /// 0 before any walk, 1 once a walk starts, 2 after the stop has scheduled
    /// Checkplayerwalkstatus, so that call is scheduled only once per walk.
    /// </summary>
    int Iswalktonormal;
    int hitCounter = 0;
    [HideInInspector]
    public int Attackcount;
    [HideInInspector]
    public int Attackindex;
    [HideInInspector]
    public int Kickattackcount;
    [HideInInspector]
    public bool[] Attackvalues;
    [HideInInspector]
    public float[] Attacrates;
    [HideInInspector]
    public float[] Attacktimers;
    [HideInInspector]
    public int Noofplayerinputs;

    //Get Ray
    Ray ray;
    Vector3 Targetpos;
    // Pos and Rot vars
    public GameObject Camposcontainer;
    public GameObject Finishcam;
    public GameObject Introcam;
    public GameObject Camposcontainer1;
    [HideInInspector]
    public Vector3[] Campos;
    [HideInInspector]
    public Camfollow _camfollow;
    /// <summary>
    /// Set to 1 after the first Startnow, so renderers, trails and shields are gathered only once
    /// even if Startnow runs again.
    /// </summary>
    int Findcount;
    int Settargetvalue;
    public Vector3 Initialpos;
    // Animator obj
    Transform Playeranimtransform;
    UIcontrol _UIcontrolref;
    Transform AIplayeranimtransform;

    #endregion

    #region Public Methods

    void Start()
    {
    }

    /// <summary>
    /// Match setup. It resets the network slots, caches level, opponent and hit-controller
    /// references, works out the power thresholds, hides trails, shields, punch particles and
    /// camera markers, and creates the helper objects that Restrictpostions and the camera use.
    /// </summary>
    public void Startnow()
    {
        // Set values
        Setinputvalues = new string[] { "-1", "-1", "-1", "-1", "-1", "-1", "100", "100", "-1" };
        // Cache Scripts
        Isintro = true;
        // The reference caching and threshold setup all happen only when the level singleton
        // exists.
        if (Leveltarget.Obj)
        {
            _leveltarget = Leveltarget.Obj;
            _AIplayercontroller = _leveltarget._AIplayercontroller;
            _playerhitcontroller = Playeranim.GetComponent<Playerhitcontroller>();
            _playerhitcontroller.Health = Playerhealthvalue;
            _playerhitcontroller._playermovement = this;
            // assigning special moves
            Settargetvalue = Playerhealthvalue;
            // Thresholds are based on the lower of the two starting healths. With player 100 and
            // opponent 80, Settargetvalue is 80, and the integer Random.Range(6, 9) returns 6, 7
            // or 8, giving a target of 480, 560 or 640.
            if (Playerhealthvalue > _AIplayercontroller.AIplayerhealthvalue)
                Settargetvalue = _AIplayercontroller.AIplayerhealthvalue;
            Powepunchenabltarget = Settargetvalue * Random.Range(6, 9);
            Shieldenabletarget = Powepunchenabltarget;
            Enablepowepunchcount = 0;
            Enableshieldcount = 0;
            Fatalmovecount = 0;
            // A quarter of maximum health, rounded up: 100 gives 25, and 90 gives 23 (22.5 rounded
            // up).
            Addedhealthvalue = Mathf.CeilToInt(Playerhealthvalue / 4f);

            Initialpos = Playeranim.transform.position;
            if (UIcontrol.Obj)
                _UIcontrolref = UIcontrol.Obj;
        }
        if (Findcount != 1)
        {
            Childobjs = Playeranim.transform.GetComponentsInChildren<Renderer>();
            // Get Trail objs
            _xtrails = Playeranim.transform.GetComponentsInChildren<Xft.XWeaponTrail>();
            for (int i = 0; i < _xtrails.Length; i++)
            {
                // Each trail gets a Disableit with Destroytime 1 and starts hidden; later effects
                // turn trails back on.
                _xtrails[i].gameObject.AddComponent<Disableit>();
                _xtrails[i].GetComponent<Disableit>().Destroytime = 1;
                _xtrails[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Childobjs.Length; i++)
            {
                // Shield pieces are found by name only, so any child renderer whose name contains
                // "Shield_" is switched with the shield.
                if(Childobjs[i].name.Contains("Shield_"))
                {
                    Allshieldobj.Add(Childobjs[i].gameObject);
                }
            }
            Findcount = 1;
        }
        Disabletrialeffects();
        Disableshield();
        if (Punchparticles.Length > 0)
        {
            for (int i = 0; i < Punchparticles.Length; i++)
            {
                Punchparticles[i].SetActive(false);
            }
        }
        Getindexvalue();
        // The marker children are hidden, but their positions are still read by the camera path
        // methods.
        foreach (Transform child in Introcam.transform)
        {
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
        }
        foreach (Transform child in Finishcam.transform)
        {
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
        }
        foreach (Transform child in Camposcontainer.transform)
        {
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
        }
        // Detaching the animated model lets Restrictpostions and Makeplayersclose set its world
        // position directly.
        Playeranim.transform.parent = null;
        // These helpers are created on every Startnow call. Centerpointobj tracks the midpoint
        // between the fighters, camfollowobj is the camera target, and Camlookobj follows the
        // centre by lerping.
        Centerpointobj = new GameObject();
        camfollowobj = new GameObject();
        Camlookobj = new GameObject();
        Centerpointobj.transform.name = "Center";
        camfollowobj.transform.name = "Camfollowobj";
        // A new GameObject starts at the origin with no rotation, so this puts Camlookobj at (0,
        // 1, 0).
        Camlookobj.transform.position += camfollowobj.transform.up * 1;
        // With Settargetvalue 80 this gives a value from 56 to 60 (80 × 0.70 to 80 × 0.75,
        // floored).
        Fatalmovetargetvalue = Mathf.FloorToInt(Settargetvalue * Random.Range(0.70f, 0.75f));
        Playeranimtransform = Playeranim.transform;
        AIplayeranimtransform = _AIplayercontroller.AIplayeranim.transform;
    }

    /// <summary>
    /// Matches the enum name against Allnames by substring and stores the 1-based position:
    /// Boyanepote gives 1 and Sunshinegirl gives 15. The loop does not stop early, so the last
    /// match wins, and Playerindexvalue is left unchanged when nothing matches.
    /// </summary>
    public void Getindexvalue()
    {
        for (int i = 0; i < Allnames.Length; i++)
        {
            if (Selectname.ToString().Contains(Allnames[i]))
            {
                Playername = Selectname.ToString();
                Playerindexvalue = i + 1;
            }
        }
    }

    /// <summary>
    /// Ends the intro and sets the minimum gap for this pairing of fighters from
    /// _Calculatedistance; both index values must already be set.
    /// </summary>
    public void Finddistance()
    {
        Isintro = false;
        Distancebetweenotherplayer = _Calculatedistance[Playerindexvalue - 1, _AIplayercontroller.AIplayerindexvalue - 1] - Offsetvalue;
    }
    /// <summary>
    /// Heals by Addedhealthvalue and caps the result. With health 90 and a heal of 25, the result
    /// of 115 is cut back to 100. The health bar is then refreshed.
    /// </summary>
    public void Addhealthnow()
    {
        _playerhitcontroller.Health += Addedhealthvalue;
        if (_playerhitcontroller.Health > Playerhealthvalue)
        {
            _playerhitcontroller.Health = Playerhealthvalue;
        }
        _playerhitcontroller.Increasehealthbar();
    }
    /// <summary>
    /// Pressing Space heals the player through Addhealthnow.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Addhealthnow();
        }
    }

    /// <summary>
    /// Not Unity's FixedUpdate; other code has to call it. Position and camera limits are applied
    /// before the gate, so they still run during intro and finish unless Restrictpostions exits on
    /// its own checks. Attack keys and walking are only processed once nothing is blocking.
    /// </summary>
    public void FixedUpdateMe()
    {
        Restrictpostions();
        if (Isfinishmatch || Isintro
            || _leveltarget.Isintro || _leveltarget.Isfinishmatch
            || _playerhitcontroller.Isready)
        {
            return;
        }
        Fightanim();
        Kickanim();
        Movementfunction();
    }

    /// <summary>
    /// Starts this player's finishing move. It stops movement, resets the animator, fires the
    /// trigger, clears the fatal counter, locks the UI, snaps the fighters into place and starts
    /// the camera path. In multiplayer it sends slot 5 as "2" along with the opponent's current
    /// health, then turns off the fatal button event half a second later.
    /// </summary>
    public void Specialmove()
    {
        Ismoving = false;
        Isforward = false;
        Isreverse = false;
        Isspecialmove = true;
        Isplayerspecialmove = true;
        Resetallanims();
        Playeranim.SetTrigger("Specialmove");
        Fatalmovecount = 0;
        if (_UIcontrolref)
        {
            _UIcontrolref.Disablecontrols();
            _UIcontrolref.Resetfillbars(0);
        }
        // Places the player at x -2.5 and the opponent at -2.5 + Distancebetweenotherplayer + 0.2.
        Makeplayersclose(-2.5f);
        Getspecialmovecampos();
        Disabletrialeffects();
        
        if(!storeManager.isMultiPlayer)
        {
            return;
        }
        Setinputvalues[5] = "2";
        // The ninth argument carries the opponent's health as text; slots 6 and 7 are sent as they
        // currently stand.
        GameScreen.Instance.sendPlayerActions(Setinputvalues[0], Setinputvalues[1], Setinputvalues[2], Setinputvalues[3], Setinputvalues[4], Setinputvalues[5], Setinputvalues[6], Setinputvalues[7]
                                , _AIplayercontroller._AIhitcontroller.Health + "", "specialMove");
        Setinputvalues[5] = "-1";
        Invoke("DisableFatalevent", 0.5f);
    }
    private void DisableFatalevent()
    {
        if (storeManager.isMultiPlayer)
        {
            GameScreen.Instance.sendFatalButtonEnableEvent(false);
        }
    }
    /// <summary>
    /// Plays this player's reaction to the opponent's finishing move. SpecialmoveIndex is set from
    /// the opponent's index, so the animator can pick a reaction that fits that attacker. The fill
    /// bars are reset with 1 here, against 0 in Specialmove.
    /// </summary>
    public void Specialmovereactionplayer()
    {
        Ismoving = false;
        Isforward = false;
        Isreverse = false;
        Resetallanims();
        Playeranim.SetInteger("SpecialmoveIndex", _AIplayercontroller.AIplayerindexvalue);
        Playeranim.SetTrigger("Specialmovereaction");
        if (_UIcontrolref)
        {
            _UIcontrolref.Disablecontrols();
            _UIcontrolref.Resetfillbars(1);
        }
        // The player is placed at x 1 and the opponent further right by the same spacing as in
        // Specialmove.
        Makeplayersclose(1f);
        Isspecialmove = true;
        if (_playerhitcontroller && _playerhitcontroller.GetComponent<Particlehandler>())
            _playerhitcontroller.GetComponent<Particlehandler>().Showeffectnow();
        Disabletrialeffects();
    }

    /// <summary>
    /// Turns the player to yaw 90 and the opponent to -90, puts the player at x = offset on the z =
    /// 0 line, and puts the opponent at offset + Distancebetweenotherplayer + Offsetvalue. With a
    /// gap of 2.05 and an offset of 1, the opponent ends up at x 3.25. This root object then moves
    /// to the player's x and keeps its own y and z.
    /// </summary>
    void Makeplayersclose(float offset)
    {
        dist = Vector3.Distance(Playeranimtransform.position, AIplayeranimtransform.transform.position);
        // Update rotations
        currentpos = Playeranimtransform.eulerAngles;
        currentpos.y = 90;
        Playeranimtransform.eulerAngles = currentpos;
        currentpos = AIplayeranimtransform.transform.eulerAngles;
        currentpos.y = -90;
        AIplayeranimtransform.transform.eulerAngles = currentpos;
        // Update Playerpositions
        pos = Playeranimtransform.position;
        // Only x and z are changed; the player's current height is kept for both fighters.
        pos.x = offset;
        pos.z = 0;
        Playeranimtransform.position = pos;
        pos.x = pos.x + Distancebetweenotherplayer + Offsetvalue;
        AIplayeranimtransform.transform.position = pos;
        pos1 = Playeranimtransform.position;
        pos = transform.position;
        pos.x = pos1.x;
        transform.position = pos;
    }

    /// <summary>
    /// Moves only the player's x back to -1; y and z are kept.
    /// </summary>
    public void Resetpos()
    {
        Vector3 Bpos = Playeranimtransform.position;
        Bpos.x = -1;
        Playeranimtransform.position = Bpos;
    }

    /// <summary>
    /// Skipped during special moves and the match finish. When the fighters are at least the
    /// minimum gap apart, the centre moves to their midpoint. When they are closer, each fighter is
    /// pushed to its own side of the centre by gap / 2.6: with a gap of 2.05 and the centre at 0,
    /// the player is capped at x -0.79 and the opponent is kept at x 0.79 or more.
    /// </summary>
    void Restrictpostions()
    {
        if (Isspecialmove || _leveltarget.Isfinishmatch)
            return;
        // Update current positions
        dist = Vector3.Distance(Playeranimtransform.position, AIplayeranimtransform.position);
        pos = Playeranimtransform.position;
        pos1 = AIplayeranimtransform.position;
        Centerpos = Centerpointobj.transform.position;
        // Restrict Playerpositions
        if (dist >= Distancebetweenotherplayer)
        {
            Centerpointobj.transform.position = new Vector3((pos.x + pos1.x) / 2, 0, 0);
        }
        else
        {
            // If front players go back
            if (pos.x > Centerpos.x - Distancebetweenotherplayer / 2.6f)
                pos.x = Centerpos.x - Distancebetweenotherplayer / 2.6f;
            // If coming from front
            if (pos1.x < Centerpos.x + Distancebetweenotherplayer / 2.6f)
                pos1.x = Centerpos.x + Distancebetweenotherplayer / 2.6f;
        }
        Centerpos = Centerpointobj.transform.position;
        // The centre point stays between x -6 and 6.
        Centerpos.x = Mathf.Clamp(Centerpos.x, -6f, 6);
        Centerpointobj.transform.position = Centerpos;

        // The centre is rotated to face from the player to the opponent; the camera ray below
        // follows its right vector.
        rot = AIplayeranimtransform.transform.position - Playeranimtransform.position;
        //you get the angle for that vector, and store it in the variable
        Newdir = Quaternion.LookRotation(rot).eulerAngles;
        Centerpointobj.transform.rotation = Quaternion.Euler(Newdir);

        // Moves a fraction (3 × deltaTime) of the way toward the centre on each call, which
        // smooths the camera look point.
        Camlookobj.transform.position = Vector3.Lerp(Camlookobj.transform.position, new Vector3(Centerpos.x, 0, Centerpos.z), 3 * Time.deltaTime);
        // The player is only clamped at the left edge: once at or beyond -6, x stays between -6.5
        // and -6. Height is clamped to between -1 and -0.9, and z is flattened.
        if (pos.x <= -6f)
        {
            pos.x = Mathf.Clamp(pos.x, -6.5f, 6f);
        }
        pos.z = 0;
        pos.y = Mathf.Clamp(pos.y, -1, -0.9f);
        Playeranimtransform.position = pos;
        // While the centre is at the left limit, the opponent stays at least gap / 2.6 to the
        // right of it and at most at 7; at 6 or beyond, the opponent is capped at 6.5.
        if (Centerpos.x <= -6f)
        {
            pos1.x = Mathf.Clamp(pos1.x, Centerpos.x + Distancebetweenotherplayer / 2.6f, 7);
        }
        if(pos1.x >= 6)
        {
            pos1.x = Mathf.Clamp(pos1.x, -6f,6.5f);
        }
        pos1.z  = 0;
        AIplayeranimtransform.transform.position = pos1;
        // Camfollow offset
        Cameraoffsetz_value = dist;
        // When the fighters are close, the camera's z offset is fixed at 3 and tutorial steps
        // advance: count 0 goes to 1, 5 to 6, and 7 to 8 if CheckKicknow is set. Each check reads
        // the count again, so a single call moves by only one step.
        if (Cameraoffsetz_value < Distancebetweenotherplayer)
        {
            _camfollow.Offsetz = 3;
            if (_leveltarget._tutorial && _leveltarget._tutorial.count == 0)
            {
                _leveltarget._tutorial.count = 1;
                _leveltarget._tutorial.Resetbuttons(1);
                Analytics.gua.sendEventHit("Tutorial", "Playermove");
            }
            if (_leveltarget._tutorial && _leveltarget._tutorial.count == 5)
            {
                _leveltarget._tutorial.count = 6;
                _leveltarget._tutorial.Resetbuttons(6);
            }
            if (_leveltarget._tutorial && _leveltarget._tutorial.count == 7 && _leveltarget._tutorial.CheckKicknow)
            {
                _leveltarget._tutorial.count = 8;
                _leveltarget._tutorial.Resetbuttons(8);
            }
        }
        else
        {
            // Past 3.5 units, the distance is clamped to 4–9 and drives the camera. At a distance
            // of 5, Offsetz is about 4.55 and camfollowobj sits 5 units along the centre's right
            // at height 0.75. Between the gap and 3.5, only Offsetx changes.
            if (Cameraoffsetz_value > 3.5f)
            {
                Cameraoffsetz_value = Mathf.Clamp(Cameraoffsetz_value, 4, 9);
                _camfollow.Offsetz = Cameraoffsetz_value / 1.1f;
                ray = new Ray(Centerpointobj.transform.position, Centerpointobj.transform.right);
                Targetpos = ray.GetPoint(Cameraoffsetz_value);
                Targetpos.y = 0.75f;
                camfollowobj.transform.position = Targetpos;
            }
            _camfollow.Offsetx = (pos.x + pos1.x) / 2;
        }
    }

    /// <summary>
    /// Uses the dist from the last Restrictpostions call and moves the tutorial from step 5 to step
    /// 6 once the fighters are within 2 units.
    /// </summary>
    public void Checkdistanceforhelp()
    {
        Debug.Log("Dist " + dist);
        if (dist <= 2f && _leveltarget._tutorial && _leveltarget._tutorial.count == 5)
        {
            _leveltarget._tutorial.count = 6;
            _leveltarget._tutorial.Resetbuttons(6);
        }
    }

    /// <summary>
    /// Does nothing while the player is ready, hurt, or in a heavy attack. First it decides
    /// Canattack from the direction and distance. Then, if movement is requested, it starts a walk
    /// once (the Walk bool guards this) and reports the direction to the network; otherwise it
    /// stops any walk that is in progress.
    /// </summary>
    void Movementfunction()
    {
        if (_playerhitcontroller.Isready || _playerhitcontroller.Ishurt || Playeranim.GetInteger("Player_Heavyattackcount") != 0)
        {
            return;
        }
        if (Movementoffset > 0)
        {
            if (dist <= Distancebetweenotherplayer)
            {
                Canattack = true;
                Ismovenow = false;
            }
            else
                Canattack = false;
        }
        else
        {
            // Moving backward stops at the left edge, x -6.4.
            if (pos.x < -6.4f)
                Ismovenow = false;
            Canattack = false;
        }
        if (Ismovenow)
        {
            if (dist <= Distancebetweenotherplayer)
            {
                if (Movementoffset > 0)
                {
                    Canattack = true;
                    Ismovenow = false;
                }
                // Within range while moving forward, no walk is started; a reverse walk can still
                // begin.
                if (Isforward)
                    return;
            }
            {
                if (!Playeranim.GetBool("Walk"))
                {
                    Playeranim.SetBool("Walk", true);
                    Iswalktonormal = 1;
                    if (Isforward)
                    {
                        Playeranim.SetTrigger("Startwalk");
                        // The direction is written, flagged for sending, and cleared again at the
                        // end of this block.
                        Setinputvalues[0] = "1";
                        Sendmasterpositions();
                    }
                    if (Isreverse)
                    {
                        Playeranim.SetTrigger("Startreversewalk");
                        Setinputvalues[0] = "0";
                        Debug.Log("Movecount " + Movementoffset);
                        Sendmasterpositions();
                    }
                    Ismoving = true;
                    Setinputvalues[0] = "-1";
                }
            }
        }
        else
        {
            // Stopping a walk plays Stopwalk and, only the first time after a walk started,
            // schedules Checkplayerwalkstatus in 0.3 seconds.
            if (Playeranim.GetBool("Walk"))
            {
                Playeranim.SetBool("Walk", false);
                Playeranim.SetTrigger("Stopwalk");
                if (Iswalktonormal == 1)
                {
                    Iswalktonormal = 2;
                    CancelInvoke("Checkplayerwalkstatus");
                    Invoke("Checkplayerwalkstatus", 0.30f);
                }
            }
        }
    }

    /// <summary>
    /// Single-player only. It clears any Walk state first, so that Movementfunction treats the walk
    /// as new and fires its start trigger again.
    /// </summary>
    public void Checkcontinuousmove()
    {
        if (storeManager.isMultiPlayer)
            return;
        if (Iscontinuosmove)
        {
            if (Playeranim.GetBool("Walk"))
            {
                Playeranim.SetBool("Walk", false);
                Playeranim.SetTrigger("Stopwalk");
            }
            Ismovenow = true;
            Movementfunction();
        }
    }

    void Stopwalknow()
    {
        Playeranim.SetTrigger("Stopwalk");
        Ismoving = false;
        Isforward = false;
        Isreverse = false;
    }

    public void makeIsMoveNowFalse()
    {
    }

    public void Checkplayerwalkstatus()
    {
    }

	/// <summary>
	/// Sends nothing directly; in multiplayer it only raises Iseventtriggered.
	/// </summary>
	public void Sendmasterpositions()
	{
        if (!storeManager.isMultiPlayer)
            return;
		Iseventtriggered = true;
	}

    public void SendmasterpositionsWithHit()
    {
        if (!storeManager.isMultiPlayer)
            return;
        Iseventtriggered = true;
    }

	void updatePositions()
    {
    }
    /// <summary>
    /// The D key maps to the heavy punch.
    /// </summary>
    void Fightanim()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            Heavypunchnow();
        }
    }

    /// <summary>
    /// Starts a heavy attack unless the player is already attacking or hurt. During tutorial step 6
    /// it plays attack 5 instead and returns before anything is sent. Otherwise slot 1 is written
    /// and flagged even when the attack was refused.
    /// </summary>
    public void Heavypunchnow()
    {
        if (!Isplayerattacking && !_playerhitcontroller.Ishurt)
        {
            Stopwalknow();
            if (_leveltarget._tutorial && _leveltarget._tutorial.count == 6)
            {
                Playeranim.SetInteger("Player_Heavyattackcount", 5);
                _leveltarget._tutorial.DisableImages(0);
                return;
            }
            Playeranim.SetInteger("Player_Heavyattackcount", Player_Heavyattackcount);
        }
        Setinputvalues[1] = "" + Player_Heavyattackcount;
        SendmasterpositionsWithHit();
        Setinputvalues[1] = "-1";
    }
    /// <summary>
    /// Same flow as Heavypunchnow, using the light attack count, tutorial step 8 with attack 4, and
    /// slot 2.
    /// </summary>
    public void Lightpunchnow()
    {
        if (!Isplayerattacking && !_playerhitcontroller.Ishurt)
        {
            Stopwalknow();
            if (_leveltarget._tutorial && _leveltarget._tutorial.count == 8)
            {
                Playeranim.SetInteger("Player_Lightattackcount", 4);
                _leveltarget._tutorial.DisableImages(1);
                return;
            }
            Playeranim.SetInteger("Player_Lightattackcount", Player_Lightattackcount);
        }
        Setinputvalues[2] = "" + Player_Lightattackcount;
        SendmasterpositionsWithHit();
        Setinputvalues[2] = "-1";
    }

    /// <summary>
    /// The G key maps to the light punch.
    /// </summary>
    void Kickanim()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            Lightpunchnow();
        }
    }

    /// <summary>
    /// Clears both can-attack bools and both attack counts; setting Player_Heavyattackcount to 0 is
    /// also what lets Movementfunction run again.
    /// </summary>
    public void Resetattack()
    {
        Playeranim.SetBool("Canattack_Heavy", false);
        Playeranim.SetBool("Canattack_Light", false);
        Playeranim.SetInteger("Player_Heavyattackcount", 0);
        Playeranim.SetInteger("Player_Lightattackcount", 0);
        // The attack is over, so Heavypunchnow and Lightpunchnow take input again.
        Isplayerattacking = false;
    }
    public void ResetPlayerAttack()
    {
        Isattacking = false;
    }

    /// <summary>
    /// Ignored while the player is ready. Otherwise it sets the Block animation and, in
    /// multiplayer, sends slot 4 as "1" or "0" with empty strings in the trailing fields.
    /// </summary>
    public void Blocknow(bool Isblockingnow)
    {
        if (_playerhitcontroller.Isready)
            return;
        Playeranim.SetBool("Block", Isblockingnow);
        if (!storeManager.isMultiPlayer)
            return;
        if (Isblockingnow)
        {
            Setinputvalues[4] = "1";
            GameScreen.Instance.sendPlayerActions(Setinputvalues[0], Setinputvalues[1], Setinputvalues[2], Setinputvalues[3], Setinputvalues[4], Setinputvalues[5], 
                string.Empty, string.Empty, string.Empty,string.Empty, "blocknow");
            Setinputvalues[4] = "-1";
        }
        else
        {
            Setinputvalues[4] = "0";
            GameScreen.Instance.sendPlayerActions(Setinputvalues[0], Setinputvalues[1], Setinputvalues[2], Setinputvalues[3], Setinputvalues[4], Setinputvalues[5],
               string.Empty, string.Empty, string.Empty, string.Empty, "blocknow");
            Setinputvalues[4] = "-1";
        }
    }

    /// <summary>
    /// Returns 1 if any of the first six attack flags is set and 0 otherwise; Attackvalues needs at
    /// least six entries.
    /// </summary>
    public int GetPlayerInputvalues()
    {
        if (Attackvalues[0] || Attackvalues[1] || Attackvalues[2] || Attackvalues[3] || Attackvalues[4] || Attackvalues[5])
            Noofplayerinputs = 1;
        else
            Noofplayerinputs = 0;
        return Noofplayerinputs;
    }

    /// <summary>
    /// Resets the camera to its parent's origin, jumps the parent to the first marker, then moves
    /// it through every marker over 8 seconds at linear speed while sound 8 plays.
    /// </summary>
    public void Getspecialmovecampos()
    {
        Campos = new Vector3[Camposcontainer.transform.childCount];
        for (int i = 0; i < Campos.Length; i++)
        {
            Campos[i] = Camposcontainer.transform.GetChild(i).transform.position;
        }
        _camfollow.transform.localPosition = Vector3.zero;
        _camfollow.transform.parent.transform.position = Campos[0];
        iTween.MoveTo(_camfollow.transform.parent.gameObject, iTween.Hash("Path", Campos, "time", 8, "easetype", "Linear"));
        _particlehandler.Dontplaysounds = false;
        _particlehandler.Playsound(8, false);
    }
    /// <summary>
    /// Snaps the camera itself (not its parent) to the first marker of the second container, with
    /// no tween.
    /// </summary>
    void Specialcamnew()
    {
        Campos = new Vector3[Camposcontainer1.transform.childCount];
        for (int i = 0; i < Campos.Length; i++)
        {
            Campos[i] = Camposcontainer1.transform.GetChild(i).transform.position;
        }
        _camfollow.transform.position = Campos[0];
    }

    void Changecamnow()
    {
    }

    /// <summary>
    /// Lines the fighters up (player at x -6, opponent at 0), sets Isfinishmatch so FixedUpdateMe
    /// stops handling input, plays a 3-second camera path, adds to the shared win counter and stops
    /// the movement sounds for both fighters.
    /// </summary>
    public void Getfinishcampos()
    {
        
        Setrootpos(-6);
        Isfinishmatch = true;
        Campos = new Vector3[Finishcam.transform.childCount];
        for (int i = 0; i < Campos.Length; i++)
        {
            Campos[i] = Finishcam.transform.GetChild(i).transform.position;
        }
        _camfollow.transform.localPosition = Vector3.zero;
        _camfollow.transform.parent.transform.position = Campos[0];
        iTween.MoveTo(_camfollow.transform.parent.gameObject, iTween.Hash("Path", Campos, "time", 3, "easetype", "Linear"));
        if (_UIcontrolref)
        {
            _UIcontrolref.Disablecontrols();
        }
        if (_leveltarget)
        {
            Leveltarget.Noofplayerwin++;
            _leveltarget.Checkwinstatus();
        }
        _particlehandler.Dontplaysounds = false;
        _particlehandler.Playsound(10, false);
        _particlehandler.Stopmovesoundnow();
        _AIplayercontroller._particlehandler.Stopmovesoundnow();
        Disabletrialeffects();
    }

    /// <summary>
    /// Plays the intro animation and a 3-second camera path. Enablenow is scheduled for 3 seconds
    /// later, the same as the tween time, so the hand-off happens when the path ends.
    /// </summary>
    public void Getintrocampos()
    {
        Playeranim.SetTrigger("Startintro");
        Campos = new Vector3[Introcam.transform.childCount];
        for (int i = 0; i < Campos.Length; i++)
        {
            Campos[i] = Introcam.transform.GetChild(i).transform.position;
        }
        _camfollow.transform.localPosition = Vector3.zero;
        _camfollow.transform.parent.transform.position = Campos[0];
        iTween.MoveTo(_camfollow.transform.parent.gameObject, iTween.Hash("Path", Campos, "time", 3, "easetype", "Linear"));
        Invoke("Enablenow", 3f);
        _particlehandler.Playsound(1, false);
        _particlehandler._soundmg.Playcharacterbgsound();
        Disabletrialeffects();
    }

    /// <summary>
    /// Same facing setup as Makeplayersclose, but the opponent is placed at the absolute position x
    /// 0 rather than at a distance from the player.
    /// </summary>
    public void Setrootpos(float offset)
    {
        currentpos = Playeranimtransform.eulerAngles;
        currentpos.y = 90;
        Playeranimtransform.eulerAngles = currentpos;
        currentpos = AIplayeranimtransform.transform.eulerAngles;
        currentpos.y = -90;
        AIplayeranimtransform.transform.eulerAngles = currentpos;
        pos = Playeranimtransform.position;
        pos.x = offset;
        pos.z = 0;
        Playeranimtransform.position = pos;
        // Opponent
        pos.x = 0;
        AIplayeranimtransform.transform.position = pos;
        pos1 = Playeranimtransform.position;
        pos = transform.position;
        pos.x = pos1.x;
        transform.position = pos;
    }

    /// <summary>
    /// Hands the intro over: it shows the black screen, starts the opponent's intro 0.75 seconds
    /// later (by method name, so that controller must have a Getintrocampos method) and ends this
    /// player's intro after 0.5 seconds.
    /// </summary>
    public void Enablenow()
    {
        if (_UIcontrolref)
        {
            _UIcontrolref.Enableblackscreen();
        }
        if (_AIplayercontroller)
        {
            _AIplayercontroller.Invoke("Getintrocampos", 0.75f);
        }
        
        Invoke("Makeintrofalse", 0.5f);
    }

    void Makeintrofalse()
    {
        Isintro = false;
    }
    /// <summary>
    /// Rebind puts the animator back in its default state, and the attack flags are cleared so new
    /// attacks are accepted.
    /// </summary>
    public void Resetallanims()
    {
        Playeranim.Rebind();
        Isattacking = false;
        Isplayerattacking = false;
    }
    /// <summary>
    /// Shakes the camera by 0.15 on x and y for 0.25 seconds and plays sound 9.
    /// </summary>
    public void Shakecam()
    {
        iTween.ShakePosition(_camfollow.gameObject, iTween.Hash("x", 0.15, "y", 0.15, "time", 0.25, "easetype", "Linear"));
        _particlehandler.Playsound(9, false);
    }

    /// <summary>
    /// Doubles Powerpunch for 10 seconds. Cancelling first restarts the timer, so activations at t
    /// = 0 and t = 6 end at t = 16. In multiplayer it sends slot 5 as "1".
    /// </summary>
    public void Enablepowerpunch()
    {
        Powerpunch = 2;
        CancelInvoke("DisablePowerpunch");
        Invoke("DisablePowerpunch", 10f);
        Playeranim.SetTrigger("Activable");
        for (int i = 0; i < Punchparticles.Length; i++)
        {
            Punchparticles[i].SetActive(true);
        }
        if (!storeManager.isMultiPlayer)
            return;
        Setinputvalues[5] = "1";
        GameScreen.Instance.sendPlayerActions(Setinputvalues[0], Setinputvalues[1], Setinputvalues[2], Setinputvalues[3], Setinputvalues[4], Setinputvalues[5], 
            string.Empty, string.Empty, string.Empty, string.Empty, "EnablePowerpunch");
        Setinputvalues[5] = "-1";
    }
    void DisablePowerpunch()
    {
        Powerpunch = 1;
        for (int i = 0; i < Punchparticles.Length; i++)
        {
            Punchparticles[i].SetActive(false);
        }
    }
    /// <summary>
    /// Same timing as the power punch, but it shows every shield object, sets Isshieldenable, and
    /// sends slot 5 as "0".
    /// </summary>
    public void Enableshieldnow()
    {
        Isshieldenable = true;
        CancelInvoke("Disableshield");
        Invoke("Disableshield", 10f);
        Playeranim.SetTrigger("Activable");
        if (Allshieldobj.Count > 0)
        {
            for (int i = 0; i < Allshieldobj.Count; i++)
            {
                Allshieldobj[i].SetActive(true);
            }
        }
        if (!storeManager.isMultiPlayer)
            return;
        Setinputvalues[5] = "0";
        GameScreen.Instance.sendPlayerActions(Setinputvalues[0], Setinputvalues[1], Setinputvalues[2], Setinputvalues[3], Setinputvalues[4], Setinputvalues[5],
            string.Empty, string.Empty, string.Empty, string.Empty, "enableShieldNow");
        Setinputvalues[5] = "-1";
    }
    void Disableshield()
    {
        Isshieldenable = false;
        if (Allshieldobj.Count > 0)
        {
            for (int i = 0; i < Allshieldobj.Count; i++)
            {
                Allshieldobj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every cached trail and turns off the block hit through the Hitcontroller on the
    /// animated model, which must exist.
    /// </summary>
    public void Disabletrialeffects()
    {
        for (int i = 0; i < _xtrails.Length; i++)
        {
            _xtrails[i].gameObject.SetActive(false);
        }
        Playeranim.GetComponent<Hitcontroller>().Disableblockhit();
    }

    /// <summary>
    /// Resets the power values only; punch particles, shield objects and their pending timers are
    /// left as they are.
    /// </summary>
    void Disableallpowers()
    {
        Powerpunch = 1;
        Isshieldenable = false;
    }

    /// <summary>
    /// Each pass activates the first particle if it is inactive, and otherwise the last one. With
    /// two inactive particles, pass 0 turns on the first and pass 1 turns on the second.
    /// </summary>
    public void Enablehitparticle()
    {
        for (int i = 0; i < Hitparticle.Length; i++)
        {
            if (!Hitparticle[0].activeSelf)
            {
                Hitparticle[0].SetActive(true);
            }
            else
            {
                Hitparticle[Hitparticle.Length - 1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 1 shows the first special particle, 2 the second, and 3 both; any other number shows
    /// nothing.
    /// </summary>
    public void EnableSpecialparticles(int num)
    {
        if (Specialparticles.Length < 0)
            return;
        switch (num)
        {
            // 1
            case 1:
                Specialparticles[0].SetActive(true);
                break;
            // 2
            case 2:
                Specialparticles[1].SetActive(true);
                break;
            // 3
            case 3:
                Specialparticles[0].SetActive(true);
                Specialparticles[1].SetActive(true);
                break;
        }
    }

    #endregion
}
