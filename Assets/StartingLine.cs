using UnityEngine;
public class StartingLine : MonoBehaviour {
private float startTime;
private float ellapsedTime;
// Use this for initialization
void Awake () {
startTime = Time.time;
}

// Update is called once per frame
void Update () {
}
/// <summary>
/// Each entry overwrites the value, so the label shows the latest time since Awake.
/// </summary>
void OnTriggerEnter() {
TimerStart();
}
void TimerStart() {
//set the time how long it took
ellapsedTime = Time.time - startTime;
}


//draw the time
void OnGUI () {
GUI.Label(new Rect(300, 100, 100, 20), ellapsedTime.ToString());
}
}
