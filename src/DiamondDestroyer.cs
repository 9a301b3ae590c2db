/*
 * On any trigger entry it destroys itself. Only the "Player" tag also plays its clip and posts
 * DiamondDestroyed.
 */
using UnityEngine;

public class DiamondDestroyer : MonoBehaviour {

		public bool Destroyed = true;
		public int puntosGanados = 1;

		void OnTriggerEnter2D(Collider2D collider){
				
				if(collider.tag == "Player"){
						// PlayClipAtPoint plays through a temporary source, so the sound continues
						// after the Destroy call below.
						AudioSource.PlayClipAtPoint(audio.clip, transform.position, audio.volume);
						NotificationCenter.DefaultCenter().PostNotification(this, "DiamondDestroyed",puntosGanados);
						
				}
				Destroy(gameObject);
				Debug.Log("diamante destruido");

				
		}


		void Awake () {
		}
		
		void Start () {
	
	}
		
		void Update () {
		}
}
