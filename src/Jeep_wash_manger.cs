/*
 * Runs a wash step. Start shows the body for GameManager.Instance.Car_Selection using the same
 * four object names as the scene-one manager. Three tool buttons each switch off their own
 * tk2dButton and Animator, activate a prepared object and ease a tool into place over two seconds.
 * Next requests an interstitial and loads Jeep_Scene1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Jeep_wash_manger : MonoBehaviour
{
    public GameObject water_shower, water_shower1, cleaning_brush, spunch;
    /// <summary>
    /// Counts Button_1 presses. The first press activates water_shower and moves pipe, the second
    /// activates water_shower1 and moves pipe (1), and later presses only raise the count.
    /// </summary>
    public int Shower_counter;

    // Start is called before the first frame update
    void Start()
    {
        renrevel.ShowAddBanner(renrevel.TeldetixAdPostion.TOP_RIGHT);
        iTween.MoveTo(GameObject.Find("small-car-8"), iTween.Hash("position", new Vector3(7.23f, 4.35f, 0), "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(GameObject.Find("small-car-8 (1)"), iTween.Hash("position", new Vector3(-6.6f, 4.1f, 0), "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

        if (GameManager.Instance.Car_Selection == 0)
        {
            GameObject.Find("small-jeep-1").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameManager.Instance.Car_Selection == 1)
        {
            GameObject.Find("car-3-upper").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameManager.Instance.Car_Selection == 2)
        {
            GameObject.Find("car-2-upper").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameManager.Instance.Car_Selection == 3)
        {
            GameObject.Find("car-3-upper (1)").GetComponent<SpriteRenderer>().enabled = true;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Button_1()
    {
        Shower_counter++;

        // The water-shower button and its Animator are switched off on every press, the first one
        // included.
        GameObject.Find("water-shower").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("water-shower").gameObject.GetComponent<Animator>().enabled = false;

        if (Shower_counter == 1)
        {
            water_shower.SetActive(true);
            // easeInOutBack pulls back slightly at the start and overshoots at the end, so the
            // pipe passes (3.76, -2.4) before settling there.
            iTween.MoveTo(GameObject.Find("pipe"), iTween.Hash("position", new Vector3(3.76f, -2.4f, 0), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));

        }

        if (Shower_counter == 2)
        {
            water_shower1.SetActive(true);
            iTween.MoveTo(GameObject.Find("pipe (1)"), iTween.Hash("position", new Vector3(3.76f, -2.4f, 0), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));

        }
    }

    public void Button_2()
    {
        GameObject.Find("brush-btn").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("brush-btn").gameObject.GetComponent<Animator>().enabled = false;
        // The brush's second sprite is shown at once, while cleaning_brush is activated and eased
        // to local (-3.91, -0.7).
        GameObject.Find("cleaning-brush (1)").GetComponent<SpriteRenderer>().enabled = true;

        cleaning_brush.SetActive(true);

        iTween.MoveTo(cleaning_brush, iTween.Hash("position", new Vector3(-3.91f, -0.7f, 0), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));

    }
    public void Button_3()
    {
        GameObject.Find("spunch").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("spunch").gameObject.GetComponent<Animator>().enabled = false;
        GameObject.Find("spunchwash (1)").GetComponent<SpriteRenderer>().enabled = true;

        spunch.SetActive(true);
        iTween.MoveTo(spunch, iTween.Hash("position", new Vector3(-1.163754f, 2.2f, 0), "time", 2f, "easetype", iTween.EaseType.easeInOutBack, "islocal", true));

    }
    public void Next_Button()
    {
        // The interstitial is requested before the load, and only the tk2dButton on Next is
        // disabled, since LoadScene replaces this scene.
        renrevel.ShowInterstitial();

        GameObject.Find("Next-button").gameObject.GetComponent<tk2dButton>().enabled = false;
        SceneManager.LoadScene("Jeep_Scene1");
    }
}
