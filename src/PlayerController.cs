/*
 * Turns touch, tilt and on-screen button input into flight commands for the player's FlightSystem
 * each frame, and keeps the jet particle effects and weapon button icons in step with that input.
 * Start gathers the FlightSystem, WeaponController, GameManager and FlightView. It also reads the
 * menu settings held in MenuStart and calibrates the accelerometer against the device's tilt at
 * that moment. Update then runs MobileController, which feeds either the calibrated tilt or the
 * last joystick position into AxisControl and TurnControl, and fires while the static but_onfire
 * flag is set. UI button handlers change speed, weapon and camera, and trigger callbacks move the
 * player into and out of the DeathStar area.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RequireComponent makes Unity add a FlightSystem when this component is attached, so the
/// GetComponent call in Start finds one on the same object.
/// </summary>
[RequireComponent(typeof(FlightSystem))]
public class PlayerController : MonoBehaviour
{
    private FlightSystem flight;
    private FlightView View;
    private GameManager gamem;

    // -- Input -- //
    public bool SimpleControl;
    /// <summary>
    /// When true, MobileController steers from the accelerometer. Start overwrites it from
    /// MenuStart.isctype1, so a value set in the Inspector only lasts until Start runs.
    /// </summary>
    public bool Acceleration;
    /// <summary>
    /// Multiplier applied to the x and y of the tilt reading. Start replaces it with
    /// MenuStart.control_sen when that lies strictly between 0 and 10, and with 5 otherwise.
    /// </summary>
    public float AccelerationSensitivity = 5.0f;
    /// <summary>
    /// Copy of the FlightSystem's DirectVelocity taken in Start. It is put back whenever
    /// SimpleControl is off, because SimpleControl forces DirectVelocity to false.
    /// </summary>
    private bool directVelBack;
    /// <summary>
    /// Selects the calibrated tilt over the raw Input.acceleration. It is only assigned here, so
    /// calibration in Start and getAccelerometer in MobileController always run.
    /// </summary>
    private bool tilt_test = true;


    // -- GUI -- //
    public bool Active = true;
    public GUISkin skin;
    private GUIStyle demoFont;
    private PlayerController play;
    private WeaponController weapon;
    public GameObject S_Wep_But;
    public GameObject Fire_But;
    /// <summary>
    /// Sprite placed on every Image under S_Wep_But when GameManager.weapon_lock is set, in place
    /// of a weapon icon.
    /// </summary>
    public Sprite cancel;//点击武器切换图片

    // -- Jet Effect GUI -- //
    public ParticleSystem JetEffectL;
    public ParticleSystem JetEffectR;
    public ParticleSystem JetEffectLU;
    public ParticleSystem JetEffectRU;
    public ParticleSystem JetEffectYL;
    public ParticleSystem JetEffectYR;
    public ParticleSystem JetEffectAL;
    public ParticleSystem JetEffectAR;
    public ParticleSystem JetEffectBL;
    public ParticleSystem JetEffectBR;
    public ParticleSystem JetEffectBLU;
    public ParticleSystem JetEffectBRU;
    public ParticleSystem JetEffectF1;
    public ParticleSystem JetEffectF2;
    public ParticleSystem JetEffectF3;
    public ParticleSystem JetEffectF4;
    public ParticleSystem JetEffectF5;
    public ParticleSystem JetEffectF6;

    // -- Button Control -- //
    public static bool but_onfire = false;

    // -- Screen Size -- //
    private float screenw;
    private float screenh;
    /// <summary>
    /// Reference resolution used for screenScale. At 2048x1200 the scale is (2, 2), and at 1024x600
    /// it is (1, 1).
    /// </summary>
    public const float STANDARD_SCREEN_WIDTH = 1024;
    public const float STANDARD_SCREEN_HEIGHT = 600;
    public static Vector2 screenScale;

    // -- Trench Control --
    public string DeathStarTag = "DeathStar";
    public string TrenchTag = "TrenchArea";
    public string ExitTag = "Exit";

    // -- Check SpeedUp Btn or SpeedDn Btn have been touched --
    private bool speedup_flg;

    // Use this for initialization
    void Start()
    {
        // -- Button Control -- //
        but_onfire = false;

        // -- Check use which equipment click and their component -- //
        play = (PlayerController)FindObjectOfType(typeof(PlayerController));
        // weapon is read from the PlayerController found in the scene. With a single player in the
        // scene, that is this object.
        weapon = play.GetComponent<WeaponController>();
        gamem = (GameManager)FindObjectOfType(typeof(GameManager));
        flight = GetComponent<FlightSystem>();
        View = (FlightView)FindObjectOfType(typeof(FlightView));
        if (weapon == null)
        {
            Debug.Log("weapon = null");
        }
        else
        {
            Debug.Log("weapon is good");
        }
        if (tilt_test)
        {
            // Calibrating here makes the tilt the device has when the scene starts the neutral
            // position for all later steering.
            calibrateAccelerometer();
        }

        if (flight)
        {
            directVelBack = flight.DirectVelocity;
        }

        flight.SimpleControl = SimpleControl;

        Debug.Log("Screen Width=" + Screen.width);
        Debug.Log("Screen Height=" + Screen.height);

        // -- Default setting -- //
        screenw = Screen.width;
        screenh = Screen.height;

        screenScale.x = screenw / STANDARD_SCREEN_WIDTH;
        // screenScale is static and is rewritten by every Start, so it reflects the screen size at
        // the most recent start.
        screenScale.y = screenh / STANDARD_SCREEN_HEIGHT;


        // Values of 0, 10 or anything outside that range fall back to 5. For example, a
        // control_sen of 3 gives a sensitivity of 3.
        if(MenuStart.control_sen>0 && MenuStart.control_sen < 10) {
          AccelerationSensitivity = MenuStart.control_sen;
        } else {
            AccelerationSensitivity = 5.0f;
        }

        speedup_flg = true;


        // Jet-Effect GUI //
        JetEffectControl(2);

        // Demo font setting
        demoFont = new GUIStyle();
        // Font height is a tenth of the screen height, which is 60 pixels on a screen 600 pixels
        // high.
        demoFont.fontSize = Screen.height / 10;
        demoFont.normal.textColor = Color.magenta;

        // -- Weapon Switch -- //
        // -- Weapon  -- //
        if (GameManager.weapon_lock)
        {
            // With weapons locked, the switch button shows the cancel sprite, and But_Switch_Wep
            // returns before switching.
            Image[] sp =(S_Wep_But.GetComponentsInChildren<Image>());
            foreach (Image i in sp)
            {
                i.sprite = cancel;
            }
        }

        // -- Mobile / Game -- //
        if (MenuStart.isctype1 == 1)
        {
            //  搖桿
            Acceleration = false;
        }
        else
        {
            // 傾斜操控
            Acceleration = true;
        }

        // FindObjectOfType returns null when no FlightView exists, so the camera setup is skipped
        // in that case.
        if (View)
        {
            View.SwitchDefaultCameras();
        }
    }

    /// <summary>
    /// Builds a rotation that carries (0, 0, -1), the reading of a device lying flat face up, onto
    /// the current reading, and stores its inverse. Held flat, the rotation is the identity and
    /// readings pass through unchanged. Held tilted, that start tilt maps back to (0, 0, -1), whose
    /// x and y of zero mean no steering.
    /// </summary>
    void calibrateAccelerometer()
    {
        wantedDeadZone = Input.acceleration;
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, -1), wantedDeadZone);
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1));
        calibrationMatrix = matrix.inverse;
    }

    /// <summary>
    /// MultiplyVector applies only the rotation part of the calibration matrix, so the result keeps
    /// the length of the raw reading.
    /// </summary>
    Vector3 getAccelerometer(Vector3 accelerator)
    {
        return calibrationMatrix.MultiplyVector(accelerator);
    }

    Vector3 wantedDeadZone = Vector3.zero;
    Matrix4x4 calibrationMatrix;
    Vector3 _InputDir;
    /// <summary>
    /// Joystick steering carried between frames. It is zeroed whenever no touch is active.
    /// </summary>
    Vector2 dir;

    // Update is called once per frame
    void Update()
    {
        // Skip control if no flight control or isn't active
        if (!flight || !Active)
            return;

        // Movement controller

        MobileController();

        // -- Fire -- //
        if (but_onfire)
        {
            // Fires on every frame that the flag is set, so holding the Fire button repeats
            // LaunchWeapon until But_Fire_R clears the flag or all touches end.
            flight.WeaponControl.LaunchWeapon();
        }
    }

    void OnEnable()
    {
        Debug.Log("Easy touch on enable");
    }

    void OnDisable()
    {
        Debug.Log("Easy touch on disable");
    }

    /// <summary>
    /// Last axis reported by the move joystick. Its move events write these values, and its release
    /// resets them to zero. MobileController reads them only while a touch is active.
    /// </summary>
    float joyPostionX, joyPostionY;
    float tempx, tempy;

    void On_JoystickMove(MovingJoystick move)
    {
        // Events from joysticks with any other name are ignored, so only Move_Turn_Joystick
        // steers.
        if (move.joystickName != "Move_Turn_Joystick")
            return;

        joyPostionX = move.joystickAxis.x;
        joyPostionY = move.joystickAxis.y;
    }

    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (move.joystickName != "Move_Turn_Joystick")
            return;

        // Recentering on release stops steering even while other fingers stay on buttons.
        joyPostionX = 0;
        joyPostionY = 0;

    }

    void DesktopController()
    {

        tempx = Input.GetAxis("Horizontal");
        tempy = Input.GetAxis("Vertical");

        if (MenuStart.isYReverse == 0)
        {
            tempy *= -1;
        }

        if (MenuStart.isXReverse == 0) 
        {
            tempx *= -1;
        }
        flight.AxisControl(new Vector2(tempx, tempy));

        if (SimpleControl) 
        {
            flight.DirectVelocity = false;
        }
        else 
        {
            flight.DirectVelocity = directVelBack;
        }

        // Add Banking
        flight.TurnControl(tempx);
        // for Key Boards
        if (Input.GetButtonDown("Fire2") )
        {
            But_Switch_Wep();
        }
        if (Input.GetKeyDown(KeyCode.C) && View)
        {
            View.SwitchCameras();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            flight.SpeedUp(30.0f);
            JetEffectControl(2);
        }else if (speedup_flg)
        {
            speedup_flg = false;
            JetEffectControl(1);
            flight.SpeedNormal();
        }
        if (Input.GetKeyUp(KeyCode.Z))
        {
            flight.SpeedNormal();
            JetEffectControl(1);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            flight.SpeedDn(30.0f);
            JetEffectControl(0);
        }
        if (Input.GetKeyUp(KeyCode.X))
        {
            flight.SpeedNormal();
            JetEffectControl(1);
        }

    }

    // Movement controller
    void MobileController()
    {
        // Runs on each active frame and pushes SimpleControl to the FlightSystem every time, so a
        // change made in the Inspector takes effect at once.
        flight.SimpleControl = SimpleControl;

        if (Acceleration) 
        {
            if (tilt_test)
            {
                _InputDir = getAccelerometer(Input.acceleration);
            }else
            { 
                _InputDir = Input.acceleration;
            }
            // Only the x and y of the reading steer; z is dropped. For example, a calibrated
            // reading of (0.2, -0.1, -0.97) at sensitivity 5 gives (1.0, -0.5).
            Vector2 accelDir = new Vector2(_InputDir.x,_InputDir.y) * AccelerationSensitivity;
             
            
            // In tilt mode, each axis is negated only when its MenuStart reverse setting is 1.
            if (MenuStart.isXReverse == 1)
            {
                accelDir.x *= -1;
            }

            if (MenuStart.isYReverse == 1)
            {
                accelDir.y *= -1;
            }
            
            flight.AxisControl(accelDir);



            // Add Banking
            flight.TurnControl(accelDir.x);
        }
        else 
        {
            // --  搖桿中間會無法進行其他觸控事件。Joystrick is middle can't do others control touch events. -- //
            int count = 0;
            // Counts the touches still down. A finger that ends or is canceled in this frame does
            // not count.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    count++;
            }
            if (count > 0)
            {
                // x is negated when isXReverse is 1, but y is negated when isYReverse is 0. With
                // both settings at 0, the joystick's y is inverted and its x is not.
                if (MenuStart.isXReverse == 1)
                {
                    dir.x = joyPostionX * -1;
                }
                else {
                    dir.x = joyPostionX;
                }
                if (MenuStart.isYReverse == 0)
                {
                    dir.y = joyPostionY * -1;
                }
                else
                {
                    dir.y = joyPostionY;
                }
                // SimpleControl forces DirectVelocity off; otherwise the value saved in Start is
                // put back.
                if (SimpleControl)
                {
                    flight.DirectVelocity = false;
                }
                else
                { 
                    flight.DirectVelocity = directVelBack;
                }
            }else
            {
                // With no finger on the screen, nothing can be held, so firing stops and steering
                // recenters.
                but_onfire = false;
                dir.x = 0;
                dir.y = 0;
                if (speedup_flg)
                {
                    speedup_flg = false;
                    JetEffectControl(1);
                    flight.SpeedNormal();
                }
                
            }

            // Sent every frame, so a zero vector actively recenters the controls instead of
            // leaving the last input in place.
            flight.AxisControl(new Vector2(dir.x, dir.y));

            // Add Banking
            /// -- 飛機轉彎功能
            flight.TurnControl(dir.x);

        }
    }
    
    // -- 切換視角 -- //
    public void But_Switch_Cam()
    {
        if (View)
        {
            View.SwitchCameras();
        }
    }

    // -- 切換武器，並更改按鈕圖片 -- //
    public void But_Switch_Wep()
    {
        if (GameManager.weapon_lock)
        {
            return;
        }

        // SwitchWeapon runs on the FlightSystem's WeaponControl, but the icon is read from the
        // weapon field set in Start. Both must refer to the same controller for the icons to match
        // the active weapon.
        flight.WeaponControl.SwitchWeapon();
        // A weapon with no Icon leaves the previous sprites on both buttons.
        if (weapon.WeaponLists[weapon.CurrentWeapon].Icon) 
        {
            // GetComponentsInChildren includes the button's own Image, so the button face and any
            // child images all take the icon.
            Image[] sp = (Fire_But.GetComponentsInChildren<Image>());
            foreach (Image i in sp)
            {
                i.sprite = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
            }

            sp =(S_Wep_But.GetComponentsInChildren<Image>());
            foreach (Image i in sp)
            {
                i.sprite = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
            }

        }

    }

    // -- 加速 -- //
    public void But_SpeedUp_P()
    {
        // Press and release handlers work in pairs. A press changes speed by 3 and sets the jets,
        // and the matching release calls SpeedNormal and restores normal jets.
        flight.SpeedUp(3.0f);
        JetEffectControl(2);
    }

    // -- 加速恢復一般速度 -- //
    public void But_SpeedUp_R()
    {
        flight.SpeedNormal();
        JetEffectControl(1);
    }

    // -- 減速 -- //
    public void But_SpeedDn_P()
    {
        flight.SpeedDn(3.0f);
        // Slowing down shrinks the jets to the stop setting.
        JetEffectControl(0);
    }

    // -- 減速恢復一般速度 -- //
    public void But_SpeedDn_R()
    {
        flight.SpeedNormal();
        JetEffectControl(1);
    }

    // -- 設置一個射擊按鈕 -- //
    public void But_Fire_P()
    {
        // Held from press to release; Update fires on every frame in between.
        but_onfire = true;
    }

    // -- 設置一個射擊按鈕 -- //
    public void But_Fire_R()
    {
        but_onfire = false;
    }

    // -- Jet Effect size: 0 Stop, 1 Normal, 2 High -- //
    void JetEffectControl(int speed)
    {
        // -- Stop -- //
        if (speed == 0)
        {
            // Speed 0 sets every jet in the fighter's group to size 0.1 and lifetime 0.01. Speed
            // values other than 0, 1 or 2 change nothing.
            if (MenuStart.fighter_type == 1)
            {
                if (JetEffectYL)
                {
                    // ParticleSystem.main returns a module struct whose setters write through to
                    // the particle system, so changing the local copy changes the effect.
                    var main = JetEffectYL.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectYR)
                {
                    var main = JetEffectYR.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
            }
            else if (MenuStart.fighter_type == 2)
            {
                if (JetEffectAL)
                {
                    var main = JetEffectAL.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectAR)
                {
                    var main = JetEffectAR.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
            }
            else if (MenuStart.fighter_type == 3)
            {
                if (JetEffectBL)
                {
                    var main = JetEffectBL.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectBR)
                {
                    var main = JetEffectBR.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectBLU)
                {
                    var main = JetEffectBLU.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectBRU)
                {
                    var main = JetEffectBRU.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
            }
            else if (MenuStart.fighter_type == 4)
            {
                // Type 4 drives all six jets, F1 to F6, with the same size and lifetime.
                var main = JetEffectF1.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
                main = JetEffectF2.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
                main = JetEffectF3.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
                main = JetEffectF4.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
                main = JetEffectF5.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
                main = JetEffectF6.main;
                main.startSize = 0.1f;
                main.startLifetime = 0.01f;
            }
            else
            {
                if (JetEffectL)
                {
                    var main = JetEffectL.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectR)
                {
                    var main = JetEffectR.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectLU)
                {
                    var main = JetEffectLU.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
                if (JetEffectRU)
                {
                    var main = JetEffectRU.main;
                    main.startSize = 0.1f;
                    main.startLifetime = 0.01f;
                }
            }
        }
        // -- Normal -- //
        else if (speed == 1)
        {
            // Normal is size 1 with lifetime 0.1 for types 1, 2 and the default group. Types 3 and
            // 4, which have more jets, use size 0.5.
            if (MenuStart.fighter_type == 1)
            {
                if (JetEffectYL)
                {
                    var main = JetEffectYL.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectYR)
                {
                    var main = JetEffectYR.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
            }
            else if (MenuStart.fighter_type == 2)
            {
                if (JetEffectAL)
                {
                    var main = JetEffectAL.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectAR)
                {
                    var main = JetEffectAR.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
            }
            else if (MenuStart.fighter_type == 3)
            {
                if (JetEffectBL)
                {
                    var main = JetEffectBL.main;
                    main.startSize = 0.5f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectBR)
                {
                    var main = JetEffectBR.main;
                    main.startSize = 0.5f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectBLU)
                {
                    var main = JetEffectBLU.main;
                    main.startSize = 0.5f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectBRU)
                {
                    var main = JetEffectBRU.main;
                    main.startSize = 0.5f;
                    main.startLifetime = 0.1f;
                }
            }
            else if (MenuStart.fighter_type == 4)
            {
                var main = JetEffectF1.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF2.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF3.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF4.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF5.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF6.main;
                main.startSize = 0.5f;
                main.startLifetime = 0.1f;
            }
            else
            {
                if (JetEffectL)
                {
                    var main = JetEffectL.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
                if ( JetEffectR)
                {
                    var main = JetEffectR.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectLU)
                {
                    var main = JetEffectLU.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
                if (JetEffectRU)
                {
                    var main = JetEffectRU.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.1f;
                }
            }
        }
        // -- High -- //
        else if (speed == 2)
        {
            // High is size 2 with lifetime 0.15 for types 1, 2 and the default group. Type 3 uses
            // size 1, and type 4 uses size 2.5 with lifetime 0.1.
            if (MenuStart.fighter_type == 1)
            {
                if (JetEffectYL)
                {
                    var main = JetEffectYL.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectYR)
                {
                    var main = JetEffectYR.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
            }
            else if (MenuStart.fighter_type == 2)
            {
                if (JetEffectAL)
                {
                    var main = JetEffectAL.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectAR)
                {
                    var main = JetEffectAR.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
            }
            else if (MenuStart.fighter_type == 3)
            {
                if (JetEffectBL)
                {
                    var main = JetEffectBL.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectBR)
                {
                    var main = JetEffectBR.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectBLU)
                {
                    var main = JetEffectBLU.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectBRU)
                {
                    var main = JetEffectBRU.main;
                    main.startSize = 1f;
                    main.startLifetime = 0.15f;
                }
            }
            else if (MenuStart.fighter_type == 4)
            {
                var main = JetEffectF1.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF2.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF3.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF4.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF5.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
                main = JetEffectF6.main;
                main.startSize = 2.5f;
                main.startLifetime = 0.1f;
            }
            else
            {
                if (JetEffectL)
                {
                    var main = JetEffectL.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectR)
                {
                    var main = JetEffectR.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectLU)
                {
                    var main = JetEffectLU.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
                if (JetEffectRU)
                {
                    var main = JetEffectRU.main;
                    main.startSize = 2f;
                    main.startLifetime = 0.15f;
                }
            }
        }

    }

    /// <summary>
    /// Entering a trigger tagged DeathStarTag notifies the GameManager first, then moves the player
    /// to the fixed point (-4500, 50, 40000).
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == DeathStarTag)
        {
            gamem.Into_DeathStar();
            gameObject.transform.position = new Vector3(-4500, 50, 40000);
        }
    }

    /// <summary>
    /// Leaving an Exit trigger notifies the GameManager and returns the player to (0, -2, -6533).
    /// Leaving the trench area instead applies 100000 damage, with the trench object as the source,
    /// when a DamageManager is present.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == ExitTag)
        {
            gamem.Out_DeathStar();
            gameObject.transform.position = new Vector3(0, -2, -6533f);
        }
        else if (collision.gameObject.tag == TrenchTag)
        {
            if (GetComponent<DamageManager>())
            {
                GetComponent<DamageManager>().ApplyDamage(100000, collision.gameObject);
            }
        }
      
    }
}
