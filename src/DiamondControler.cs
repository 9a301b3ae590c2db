/*
 * Places diamonds alternately in a positive-y band and a negative-y band. Awake puts the spawner
 * in the positive band and Start creates the first diamond there. Each DiamondDestroyed
 * notification sets a flag, and the next Update moves the spawner and creates one new diamond. Odd
 * counts (the first is 1) use the negative band and even counts the positive one.
 */
using UnityEngine;

public class DiamondControler : MonoBehaviour {
		
		public GameObject[] diamondObj;
		public int contadorSpawns;
		public bool destroyed = false;
		
		public float RminX = -10.0f;
		public float RmaxX = 7.88f;
		public float RminY = 5.7f;
		public float RmaxY = 6.1f;
		
		public float LminX = -10.0f;
		public float LmaxX = 7.88f;
		public float LminY = -6.1f;
		public float LmaxY = -5.7f;
		
		void Awake () {
				transform.position = new Vector3(Random.Range (RminX, RmaxX),Random.Range(RminY, RmaxY),0);
		}
		
		void Start () {
				
				
				Instantiate(diamondObj[0],transform.position, Quaternion.identity);
				NotificationCenter.DefaultCenter().AddObserver(this, "DiamondDestroyed");
	}
		
		private void DiamondDestroyed(Notification notificacion){
				destroyed = true;
				
		}

		void Update () {
				if (destroyed == true) {
					
						contadorSpawns++;
						
						// Only one of the two parity blocks can run per frame, because a count is
						// either even or odd; each block clears the flag so that one notification
						// spawns one diamond.
						if (contadorSpawns%2 == 0){
								transform.position = new Vector3(Random.Range (RminX, RmaxX),Random.Range(RminY, RmaxY),0);
								
								Instantiate(diamondObj[0],transform.position, Quaternion.identity);
								destroyed = false;
								
						}
						if (contadorSpawns % 2 != 0){
								transform.position = new Vector3(Random.Range (LminX, LmaxX),Random.Range(LminY, LmaxY),0);
								
								Instantiate(diamondObj[0],transform.position, Quaternion.identity);
								destroyed = false;
								
						}
				}
		}
}
