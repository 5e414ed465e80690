/*
 * Runs a car-wash minigame as a chain of stages, each driven by trigger contacts from a tool,
 * whose object name picks the branch in OnTriggerEnter. The water pipe hides dust sprites and, on
 * its seventh contact, hands over to the brush. Five brush contacts hand over to the sponge. Five
 * sponge contacts show the fog sprites, hand back to the water shower, and unlock it. The rinse
 * pipe then hides that fog and, from its eighth contact, slides the tools away and the Next button
 * in. Each stage keeps its own counter in a public field, and no counter is ever reset.
 */
using UnityEngine;

public class COllider_Carwash : MonoBehaviour
{
    /// <summary>
    /// Counts contacts from the object named "pipe". Like the other counters, it is a public
    /// serialized field, so a value set in the Inspector replaces this zero.
    /// </summary>
    public int count = 0;
    /// <summary>
    /// Counts contacts from "cleaning-brush". It is compared with 5.
    /// </summary>
    public int counter1 = 0;
    /// <summary>
    /// Counts contacts from "spunchwash". It is compared with 5.
    /// </summary>
    public int counter2 = 0;
    /// <summary>
    /// Counts contacts from "pipe (1)". It is compared with 7 using a strict greater-than.
    /// </summary>
    public int counter1_1 = 0;
    /// <summary>
    /// These four tool objects are switched on and off with SetActive to show which stage is
    /// current.
    /// </summary>
    public GameObject water_shower1;
    public GameObject cleaning_brush1;
    public GameObject spunch1;
    public GameObject water_shower2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Unity calls this when another collider enters this trigger. The branches are separate if
    /// statements, not else-ifs, and each is matched on the entering object's name. Every name
    /// passed to GameObject.Find below must belong to an active object in the scene, because Find
    /// returns null otherwise and the chained GetComponent call would throw.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("ontrigger");
        // water shower work
        if (other.transform.name== "pipe")
        {
            // The counter is raised before the check, so the seventh contact makes count 7 and
            // passes the test below.
            count++;
            GameObject.Find("dust2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust2 (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust1 (1)").GetComponent<SpriteRenderer>().enabled = false;
            Debug.Log(count);
            if (count>= 7)
            {
                GameObject.Find("dust2 (2)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dust1 (2)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dust2 (3)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dust1 (3)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("dust1 (4)").GetComponent<SpriteRenderer>().enabled = false;
                // Turning off the pipe's BoxCollider stops it from entering the trigger again, so
                // this hand-over normally runs once.
                GameObject.Find("pipe").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("pipe").GetComponent<SpriteRenderer>().enabled = false;
                water_shower1.SetActive(false);
                cleaning_brush1.SetActive(true);
                GameObject.Find("brush-btn").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("brush-btn").GetComponent<Animator>().enabled = true;
                GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
            }

            
        }
        //sponge rinse
        if (other.transform.name == "pipe (1)")
        {
            // This branch hides the fog that the sponge branch turned on, so it only has a visible
            // effect after the sponge stage.
            counter1_1++;
            GameObject.Find("fog2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (2)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (3)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (4)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (5)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (6)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (7)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (15)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (16)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (17)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("fog2 (14)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust2 (4)").GetComponent<SpriteRenderer>().enabled = false;
            // The counter is raised first, so the eighth contact is the first to pass, at 8 > 7.
            // No collider is disabled here, so every later contact replays the particles and
            // tweens.
            if (counter1_1>7)
            {
                GameObject.Find("fog2 (8)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (9)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (10)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (11)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (12)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (13)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("fog2 (14)").GetComponent<SpriteRenderer>().enabled = false;
                water_shower2.SetActive(false);


                GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
                // The water shower, sponge and brush button slide off in local space over 2
                // seconds with easeInOutBack, while the Next button springs in over 1 second.
                iTween.MoveTo(GameObject.Find("water-shower"), iTween.Hash("position", new Vector3(10f, -2.5f, 0.0f), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));
                iTween.MoveTo(GameObject.Find("spunch"), iTween.Hash("position", new Vector3(-10f, -2.5f, 0.0f), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));
                iTween.MoveTo(GameObject.Find("brush-btn"), iTween.Hash("position", new Vector3(10f, -12.5f, 0.0f), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));
                iTween.MoveTo(GameObject.Find("Next-button"), iTween.Hash("position", new Vector3(3.59f, -0.12f, 0), "time", 1f, "easetype", iTween.EaseType.spring, "islocal", true));

            }
        }
        if (other.transform.name == "cleaning-brush")
        {
            GameObject.Find("cleaning-brush (1)").GetComponent<SpriteRenderer>().enabled = false;
            // The log runs before the increment, so it prints the previous count. The fifth
            // contact raises counter1 to 5 and switches to the sponge.
            Debug.Log(counter1);
            counter1++;
            if (counter1 >=  5)
            {
                cleaning_brush1.SetActive(false);
                spunch1.SetActive(true);
                GameObject.Find("spunch").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("spunch").GetComponent<Animator>().enabled = true;
                GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();
            }
            
        }
        if (other.transform.name == "spunchwash")
        {
            
            GameObject.Find("spunchwash (1)").GetComponent<SpriteRenderer>().enabled = false;
            // The sponge reveals the first eight fog sprites on each contact, and the rinse pipe
            // later hides them again.
            GameObject.Find("fog2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (2)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (3)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (4)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (5)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (6)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("fog2 (7)").GetComponent<SpriteRenderer>().enabled = true;
            Debug.Log(counter2);
            // On the fifth sponge contact, counter2 reaches 5. The rest of the fog is then shown,
            // and the water shower is re-enabled for the rinse stage.
            counter2++;
            if (counter2 >= 5)
            {
                GameObject.Find("fog2 (8)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (9)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (10)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (11)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (12)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (13)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("fog2 (14)").GetComponent<SpriteRenderer>().enabled = true;
                spunch1.SetActive(false);
                GameObject.Find("water-shower").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("water-shower").GetComponent<Animator>().enabled = true;
            }
        }
    }

}
