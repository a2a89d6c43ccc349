/*
 * Moves the object back and forth along world z (Horizontal) or world y (Vertical) in a four-state
 * loop: out, wait, back, wait. Each leg speeds up by Increment per frame for the first half of
 * Distance and slows by it for the second, with TimeWait seconds of real time between legs. On
 * contact it damages Player-tagged colliders and, on lava, spawns a vertical and a horizontal
 * splash.
 */
using UnityEngine;

public class FireBallHV : MonoBehaviour
{

    public float Distance;
    public float Increment;
    private float speed;
    private float space;
    public float TimeWait;
    private int state;
    private double timeLastInterval;

    public GameObject SplashVPrefab;
    public GameObject SplashHPrefab;

    public float scrollSpeed = 1f;
    public int damage = 1;

    public enum Type
    {
        Horizontal,
        Vertical
    }

    public Type Tipo;

    // Use this for initialization
    void Start()
    {
        // State 0 starts the loop with the outward leg.
        state = 0;
        space = 0;
        speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        setStateHV();
    }

    void setStateHV()
    {
        switch (state)
        {
            case 0: goUp(); break;
            case 1: WaitDown(); break;
            case 2: goDown(); break;
            case 3: WaitUp(); break;
        }
    }

    /// <summary>
    /// Speed is adjusted before the range check, so on the frame the leg ends it changes without
    /// moving the object.
    /// </summary>
    void goUp()
    {
        if (space < Distance / 2)
        {
            speed += Increment;
        }
        else
        {
            speed -= Increment;
        }

        if (space < Distance)
        {
            switch (Tipo)
            {
                case Type.Horizontal:
                    transform.position += new Vector3(0, 0, (speed * Time.deltaTime));
                    break;
                case Type.Vertical:
                    transform.position += new Vector3(0, speed * Time.deltaTime, 0);
                    break;
            }
            // space adds the speed value itself, not the deltaTime-scaled step, and the leg ends
            // on the first frame space is at least Distance.
            space += speed;
        }
        else
        {
            state = 1;
            space = 0;
            speed = 0;
            // The waits use realtimeSinceStartup, so they run in real seconds regardless of
            // Time.timeScale.
            timeLastInterval = Time.realtimeSinceStartup;
        }
    }

    void WaitDown()
    {
        if (Time.realtimeSinceStartup > timeLastInterval + TimeWait)
        {
            state = 2;
        }
    }

    /// <summary>
    /// Same profile as goUp with the step subtracted, ending in WaitUp.
    /// </summary>
    void goDown()
    {
        if (space < Distance / 2)
        {
            speed += Increment;
        }
        else
        {
            speed -= Increment;
        }

        if (space < Distance)
        {
            switch (Tipo)
            {
                case Type.Horizontal:
                    transform.position -= new Vector3(0, 0, (speed * Time.deltaTime));
                    break;
                case Type.Vertical:
                    transform.position -= new Vector3(0, speed * Time.deltaTime, 0);
                    break;
            }
            space += speed;
        }
        else
        {
            state = 3;
            space = 0;
            speed = 0;
            timeLastInterval = Time.realtimeSinceStartup;
        }
    }

    void WaitUp()
    {
        if (Time.realtimeSinceStartup > timeLastInterval + TimeWait)
        {
            state = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // The two tag checks are independent, so a collider is only tested against each tag once.
        if (other.CompareTag("Player"))
        {
            other.SendMessage("ApplyDamage", damage);

        }

        if (other.CompareTag("lava"))
        {
            // The fireball itself is rotated for each splash and ends at (0, 180, 0).
            transform.rotation = Quaternion.Euler(90, 180, 0);
            Instantiate(SplashVPrefab, transform.position, transform.rotation);
            transform.rotation = Quaternion.Euler(0, 180, 0);
            Instantiate(SplashHPrefab, transform.position, transform.rotation);
        }
    }
}
