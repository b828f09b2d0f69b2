/*
 * Drives the player vehicle each physics step. Steering comes from the arrow keys, or from the
 * device accelerometer while no arrow key has yet been pressed. Holding the primary mouse button
 * or a touch accelerates towards a top speed, and releasing it slows towards a floor speed. The
 * speed, scaled up as the score grows, is written straight into the Rigidbody velocity and drains
 * fuel. Forward speed is kept in a static field that other scripts read and write, and the nitro
 * particles and engine sound follow the accelerate state.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    private Vector3 move;
    private float smoothness;
    public float strafe;
    public static float speed;    
    /// <summary>
    /// Once an arrow key has been pressed, kb stays true, so tilt steering is not used again for
    /// this object's lifetime.
    /// </summary>
    private bool kb, touched;
    private Rigidbody rb;
    private float allowedXMin, allowedXMax;
    private float speedFactorScore = 1f;

    public ParticleSystem[] nitros;

    void Awake()
    {
        Global.player = gameObject;
        move = new Vector3();
        smoothness = 0.1f;
        strafe = 18;
        speed = 0;

        allowedXMin = Constants.ALLOWED_X_MIN;
        allowedXMax = Constants.ALLOWED_X_MAX;
        rb = GetComponent<Rigidbody>();

        Debug.Log("Control::Awake()... initializingNitros");

        nitros = new ParticleSystem[2]; // there are 2, blue and yello
        nitros[0] = transform.Find("NitroParticles/Blue").GetComponent<ParticleSystem>();
        nitros[1] = transform.Find("NitroParticles/Yellow").GetComponent<ParticleSystem>();
        deactivateNitros(); 
    }

    void Start()
    {
        SoundManager.instance.initializeEngineSound();
    }

    void Update()
    {

    }

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.LeftArrow)) {
            // Lerp with a smoothness of 0.1 covers a tenth of the remaining gap each step, so
            // move.x eases from 0 to 0.1, then 0.19, towards -1.
            move.x = Mathf.Lerp(move.x, -1, smoothness);
            kb = true;
        }
        else if (Input.GetKey(KeyCode.RightArrow)) {
            kb = true;
            move.x = Mathf.Lerp(move.x, 1, smoothness);
        }
        else
            move.x = Mathf.Lerp(move.x, 0, smoothness);

        if (!kb) {
            // Doubling and clamping turns a tilt of 0.5 or more into full steering, and a result
            // within ±0.1 counts as level.
            move.x = Mathf.Clamp(Input.acceleration.x*2, -1, 1);
            if (Mathf.Abs(move.x) <= 0.1f) 
                    move.x = 0;
        }

        updateSpeed(Input.GetMouseButton(0));
        updateScoreFactor();
        moveVehicle();
    }

    void moveVehicle() {        
        // A car outside the allowed lane range is snapped back to the edge, and any steering that
        // points further outward is cancelled.
        if (transform.position.x < allowedXMin) {            
            transform.position += Vector3.right * (allowedXMin - transform.position.x);
            move.x = Mathf.Max(move.x, 0);
        }
        else if (transform.position.x > allowedXMax) {
            transform.position += Vector3.right * (allowedXMax - transform.position.x);
            move.x = Mathf.Min(move.x, 0);
        }
        rb.velocity = new Vector3(move.x * strafe * speedFactorScore, 0, speed * speedFactorScore);
        // Only half of the speed above SPEED_LOW counts towards fuel use, so flooring the pedal
        // costs less than its raw speed would suggest.
        Global.consumeFuel((Constants.SPEED_LOW + (speed-Constants.SPEED_LOW)*0.5f) * Constants.FUEL_PER_SPEED * Time.deltaTime);
    }

    void updateSpeed(bool touched) {        
        // Sound and nitros change only when the pressed state flips, or when engine sounds have
        // been stopped, in which case they are restarted.
        if (this.touched != touched || SoundManager.instance.stoppedEngineSounds) {
            SoundManager.instance.playEngineSound((touched)?1:0);
            operateNitros(touched);
        }        
        if (touched) {
            speed = Mathf.Min(Constants.SPEED_HIGH, speed + Constants.SPEED_ACCELERATION);            
        }
        else {
            speed = Mathf.Max(Constants.SPEED_LOW, speed - Constants.SPEED_RETARDATION);
        }
        this.touched = touched;
    }

    void updateScoreFactor() {
        // The multiplier starts at 1 and grows linearly with score until it is capped at 1 +
        // SPEED_FACTOR_MAX; it scales both strafe and forward velocity.
        speedFactorScore = 1+Mathf.Min(Global.score * Constants.SPEED_FACTOR_SCORE, Constants.SPEED_FACTOR_MAX);
    }

    void operateNitros(bool activate) {
        if (activate)
            activateNitros();
        else
            deactivateNitros();
    }

    void OnDisable() {
        deactivateNitros();
    }

    void activateNitros() {        
        for (int i = 0; i < nitros.Length; i++)
            nitros[i].Play();
    }

    void deactivateNitros() {        
        for (int i = 0; i < nitros.Length; i++)
            nitros[i].Stop();
    }

}
