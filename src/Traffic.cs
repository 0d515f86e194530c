/*
 * Drives a traffic vehicle around a loop of waypoints. Each frame it moves forward at speed, turns
 * toward waypoint child i by at most 2 radians per second and spins four wheels. Entering a
 * trigger tagged "way" advances i and deactivates that waypoint. After the last waypoint, i wraps
 * to 0, the first waypoint is shown again at once and all of them are shown three seconds later.
 */
using UnityEngine;
public class Traffic : MonoBehaviour {
	public float speed;
	public Transform waypoints;
    public int i ;
	public float wheel_rotation_speed;
	public Transform[] wheels;
	float rotation_speed = 1500f;
	bool flag;
	static int count=0;

	void Start () {
       print("waypoints childs count Traffic "+waypoints.childCount);
        i = 0;
	}
    void Update() {
      transform.Translate(Vector3.forward * Time.deltaTime * speed);
		float max_turn = 2 * Time.deltaTime;
		 // i must stay below waypoints.childCount, or GetChild fails.
		 Vector3 target_to_move = waypoints.GetChild (i).position - transform.position;
		Vector3 newDirection = Vector3.RotateTowards (transform.forward, target_to_move, max_turn, 100.0f);
		transform.rotation = Quaternion.LookRotation (newDirection);

		// wheels needs four entries; each turns speed times wheel_rotation_speed degrees per
		// second about its local x axis.
		wheels [0].transform.Rotate ((speed * wheel_rotation_speed) * Time.deltaTime, 0, 0);
		wheels [1].transform.Rotate ((speed * wheel_rotation_speed) * Time.deltaTime, 0, 0);
		wheels [2].transform.Rotate ((speed * wheel_rotation_speed) * Time.deltaTime, 0, 0);
		wheels [3].transform.Rotate ((speed * wheel_rotation_speed) * Time.deltaTime, 0, 0);
	}
	void OnTriggerEnter(Collider col){
        if (col.gameObject.tag == "way" )
        {
			i++;
            print("traffic "+i);
            col.gameObject.SetActive(false);
           // Example: with 4 waypoints, passing the fourth makes i 4, which resets it to 0.
           if(waypoints.childCount==i)
            {
                i = 0;
                waypoints.GetChild(0).gameObject.SetActive(true);
                Invoke("active",3f);
            }
        }
	}
    void active()
    {
        // Iterating the Transform found on waypoints itself walks its direct children.
        foreach (Transform child in waypoints.GetComponentInChildren<Transform>())
        {
            child.gameObject.SetActive(true);
        }
    }
  
}
