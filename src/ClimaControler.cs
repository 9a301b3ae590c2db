/*
 * Counts IncrementarPuntos notifications. From 15 onward, every frame it hides the sun-and-clouds
 * object, shows the rain object and sets the rain audio to full volume. The snow branch needs more
 * than 99999.
 */
using UnityEngine;

public class ClimaControler : MonoBehaviour {
		
		public GameObject SolYNubes;
		public GameObject Lluvia;
		public GameObject Nieve;
		public int CounterScore;
		private int ActivarLluvia = 15;
		private int ActivarNieve = 99999;
		public AudioSource rain;

		void Start () {
				NotificationCenter.DefaultCenter().AddObserver(this, "IncrementarPuntos");
				// Starts silent, so the rain sound is heard only after the threshold sets it to 1.
				rain.volume = 0;
		}

		private void IncrementarPuntos (Notification notificacion) {		
				CounterScore ++;
		}
		
		void Update () {
				if (CounterScore >= ActivarLluvia) {
						SolYNubes.SetActive(false);
						Lluvia.SetActive (true);
						rain.volume = 1;
						
				}
				
				if (CounterScore > ActivarNieve) {
						Lluvia.SetActive (false);
						Nieve.SetActive (true);
						
				}
		}
}
