using UnityEngine;
using Firebase.Analytics;
using Firebase;
public class analytics : MonoBehaviour
{
    /// <summary>
    /// Screen name sent to Firebase Analytics when this object starts; set per scene in the
    /// inspector.
    /// </summary>
    public string scenenname = "start";

    // Start is called before the first frame update
    void Start()
    {
        FirebaseAnalytics.SetCurrentScreen(scenenname, null);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
