/*
 * Start builds a static list that jagController4 copies in its own Start. The list holds eleven
 * callbacks that each set the controller's current checkpoint, in the order c10 down to c1 and
 * then c11, followed by one that loads another level.
 */
using UnityEngine;

[System.Serializable]
public class jEvents4 : MonoBehaviour
{
	public static LinkedList ll;

	public virtual void Start()
	{
		ll = new LinkedList();
		ll.add(new System.Func<object>(() => setCheckPoint("c10")));
		ll.add(new System.Func<object>(() => setCheckPoint("c9")));
		ll.add(new System.Func<object>(() => setCheckPoint("c8")));
		ll.add(new System.Func<object>(() => setCheckPoint("c7")));
		ll.add(new System.Func<object>(() => setCheckPoint("c6")));
		ll.add(new System.Func<object>(() => setCheckPoint("c5")));
		ll.add(new System.Func<object>(() => setCheckPoint("c4")));
		ll.add(new System.Func<object>(() => setCheckPoint("c3")));
		ll.add(new System.Func<object>(() => setCheckPoint("c2")));
		ll.add(new System.Func<object>(() => setCheckPoint("c1")));
		ll.add(new System.Func<object>(() => setCheckPoint("c11")));
		ll.add(new System.Action(() => Application.LoadLevel("repower_LIdrogen")));
	}

	public virtual void Main()
	{
	}

	private object setCheckPoint(string checkPoint)
	{
		// Writes the value through runtime reflection to the jagController4 on the object named
		// carBody, and returns whatever SetProperty returns.
		return Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController4"), "currentCheckPoint", checkPoint);
	}
}
