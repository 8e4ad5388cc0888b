/*
 * Moves a rigidbody sphere around a set of six planets, collects tagged pickups and picks the next
 * scene when the finish is reached. Each frame, Update first wraps the position inside a fixed
 * box, then applies a distance-based impulse from every planet whose reach contains the sphere,
 * then nudges the position from the movement buttons. Holding Jump pushes the sphere away from
 * nearby planets; releasing it pulls the sphere back in. The coin count is static, so it is shared
 * by every instance and keeps its value across scene loads.
 */
using UnityEngine;

public class SpherePlayer : MonoBehaviour {
    /// <summary>
    /// Static, so it is not reset when a level loads; only the Ladder trigger raises it.
    /// </summary>
    public static int coins = 0;
    /// <summary>
    /// Update sets this to 1 before any use, so the initial 5 never reaches the planet-reach sums.
    /// </summary>
    public float atmosphere = 5;
    /// <summary>
    /// gravity, distance and planetsize are per-planet scratch values that are overwritten for each
    /// planet in turn.
    /// </summary>
    public Vector3 gravity;
    public float distance;
    public float planetsize;
    public Transform planet;
    public Transform planet2;
    public Transform planet3;
    public Transform planet4;
    public Transform planet5;
    public Transform planet6;

    public Transform Goal;
    
    /// <summary>
    /// Target of the most recent Lerp step; it is set anew on every use.
    /// </summary>
    public Vector3 finalPos;
	// Use this for initialization
    void Start() {
        finalPos = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z);
        // Moves only a deltaTime*4 fraction of the one-unit offset, so the start shift is small
        // (about 0.08 units at deltaTime 0.02).
        transform.position = Vector3.Lerp(transform.position, finalPos, Time.deltaTime * 4);
        // Built-in gravity is off, so the planet impulses and button nudges are the only forces
        // that pull the sphere.
        rigidbody.useGravity = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Ladder"))
        {
            // The pickup is removed before counting, so each Ladder object adds one coin.
            Destroy(other.gameObject);
            coins += 1;
        }

        if (other.gameObject.CompareTag("Finish"))
        {
            // The checks are separate ifs, not else-ifs, so several loads can run in one trigger.
            // With 3 coins only Level1 loads. With 6 coins only Level2 loads. With 10 coins the
            // Level2 call runs and then the Level3 call.
            if (coins < 5)
            {
                Application.LoadLevel("Level1");
            }
            if (coins > 4)
            {
                Application.LoadLevel("Level2");
            }
            if (coins > 8)
            {
                Application.LoadLevel("Level3");
            }
            if (coins > 12)
            {
                Application.LoadLevel("Level1");
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("EditorOnly"))
        {
        }
    }
	// Update is called once per frame
	void Update () {
        // This makes each planet's reach equal to its world X scale.
        atmosphere = 1;
        // The box wraps around: crossing x 3 puts the sphere at -6 and going below -6 puts it at
        // 3. The Y range wraps the same way between -1 and 13. The other axes stay as they are.
        if (transform.position.x > 3f)
        {
            transform.position = new Vector3(-6f, transform.position.y, transform.position.z);
        }

        if (transform.position.x < -6f)
        {
            transform.position = new Vector3(3f, transform.position.y, transform.position.z);
        }
        if (transform.position.y > 13f)
        {
            transform.position = new Vector3(transform.position.x, -1f, transform.position.z);
        }

        if (transform.position.y < -1f)
        {
            transform.position = new Vector3(transform.position.x, 13, transform.position.z);
        }
        // The impulse is (50 - 10*d) times the offset from the planet centre, scaled by deltaTime.
        // At d = 2 the factor is 30 and the offset length is 2, so the push is 60*deltaTime away
        // from the planet. Past d = 5 the factor turns negative and the push points inward.
        if (Input.GetButton("Jump"))
        {
            distance = Vector3.Distance(planet.position, transform.position);
            planetsize = planet.transform.lossyScale.x * atmosphere;
            // A planet counts only when the sphere is closer than its reach. Several planets can
            // act in the same frame.
            if (distance <planetsize)
            {
                print("Planet 1 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
            //planet 2
            distance = Vector3.Distance(planet2.position, transform.position);
            planetsize = planet2.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                gravity = (50 - 10 * distance) * (transform.position - planet2.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
            //3
            distance = Vector3.Distance(planet3.position, transform.position);
            planetsize = planet3.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                gravity = (50 - 10 * distance) * (transform.position - planet3.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
            //4
            distance = Vector3.Distance(planet4.position, transform.position);
            planetsize = planet4.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                gravity = (50 - 10 * distance) * (transform.position - planet4.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
            //5
            distance = Vector3.Distance(planet5.position, transform.position);
            planetsize = planet5.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                gravity = (50 - 10 * distance) * (transform.position - planet5.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
            //6
            distance = Vector3.Distance(planet6.position, transform.position);
            planetsize = planet6.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                gravity = (50 - 10 * distance) * (transform.position - planet6.transform.position);
                rigidbody.AddForce(Time.deltaTime * gravity, ForceMode.Impulse);
            }
        }

        // This branch reuses the same formula with the force negated. At d = 2 it pulls the sphere
        // 60*deltaTime toward the centre.
        if (!Input.GetButton("Jump"))
        {            
            distance = Vector3.Distance(planet.position, transform.position);
            planetsize = planet.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 1 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
            //planet 2
            distance = Vector3.Distance(planet2.position, transform.position);
            planetsize = planet2.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 2 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet2.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
            //4
            distance = Vector3.Distance(planet4.position, transform.position);
            planetsize = planet4.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 4 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet4.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
            //5
            distance = Vector3.Distance(planet5.position, transform.position);
            planetsize = planet5.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 5 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet5.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
            //6
            distance = Vector3.Distance(planet6.position, transform.position);
            planetsize = planet6.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 6 distance: " + distance);
                gravity = (50 - 10 * distance) * (transform.position - planet6.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
            //3
            distance = Vector3.Distance(planet3.position, transform.position);
            planetsize = planet3.transform.lossyScale.x * atmosphere;
            if (distance < planetsize)
            {
                print("Planet 3 distance: " + distance);
                // Planet 3's factor grows with its size. With scale 2 and d = 1 the factor is 60 -
                // 10 = 50 and points inward.
                gravity = (30 * planetsize - 10 * distance) * (transform.position - planet3.transform.position);
                rigidbody.AddForce(Time.deltaTime * -gravity, ForceMode.Impulse);
            }
        }

        // "Left" raises x and "Right" lowers it. Each step covers a deltaTime*2 fraction of one
        // unit, about 0.04 units at deltaTime 0.02.
        if (Input.GetButton("Left"))
        {
            finalPos = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, finalPos, Time.deltaTime * 2);
        }
        if (Input.GetButton("Right"))
        {
            finalPos = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, finalPos, Time.deltaTime * 2);
        }
        if (Input.GetButton("Forward"))
        {
            // The vertical target is 10 units away, so Forward and Backward move about ten times
            // faster than the sideways buttons (0.4 units at deltaTime 0.02).
            finalPos = new Vector3(transform.position.x, transform.position.y-10, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, finalPos, Time.deltaTime * 2);
        }
        if (Input.GetButton("Backward"))
        {
            finalPos = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, finalPos, Time.deltaTime * 2);
        }
    }
}
