/*
 * Pushes rows of cactus obstacles out toward the character on the side it is heading for, and
 * pulls back the other side's cacti. This happens once per IncrementarPuntos notification. Update
 * keeps Yvel equal to the character's vertical speed, and the sign of Yvel picks the side:
 * negative raises right cacti and lowers all left ones, positive does the reverse. CounterScore
 * rises by one per notification and chooses one of four tiers (below 5, 5–9, 10–14, 15 and up),
 * each raising more cacti. A HaMuerto notification sets Dead, which blocks most raises and lowers
 * both sides.
 */
using UnityEngine;

public class CactusIA : MonoBehaviour {

		/// <summary>
		/// Every notification indexes both arrays up to 11 in the retreat blocks, so each array
		/// needs at least 12 cactus objects or an index exception is thrown.
		/// </summary>
		public GameObject[] CactusRight;
		public GameObject[] CactusLeft;

		/// <summary>
		/// Read in every Update; only the y component of its velocity is used.
		/// </summary>
		public Rigidbody2D personajeRB;

		/// <summary>
		/// Copied from personajeRB every frame. Zero matches no attack branch and no retreat
		/// branch, so nothing moves unless Dead is set.
		/// </summary>
		public float Yvel;
		/// <summary>
		/// Counts IncrementarPuntos notifications; the increment happens before the tier checks, so
		/// the first notification is tested with a value of 1.
		/// </summary>
		public int CounterScore;
		/// <summary>
		/// Once set it is never cleared here. Every later notification then lowers both sides.
		/// </summary>
		public bool Dead;
		
		/// <summary>
		/// Y values for a raised (attack) cactus and a lowered (passive) one on each side; only the
		/// y coordinate is changed when a cactus moves.
		/// </summary>
		public float YatackRight = 7.55f;
		public float YpasiveRight = 8.88f;
		public float YatackLeft = -7.55f;
		public float YpasiveLeft = -8.88f;

		/// <summary>
		/// Tier limits compared against CounterScore. For example, a score of 7 satisfies LEVEL1
		/// &lt;= 7 &lt; LEVEL2 and gets the second tier's four picks.
		/// </summary>
		public int LEVEL1 = 5;
		public int LEVEL2 = 10;
		public int LEVEL3 = 15;

		/// <summary>
		/// Hold the most recent random indices; they are overwritten on every notification that
		/// enters an attack branch.
		/// </summary>
		public int NumRandom0;
		public int NumRandom1;
		public int NumRandom2;
		public int NumRandom3;
		public int NumRandom4;
		public int NumRandom5;
		public int NumRandom6;
		public int NumRandom7;
		public int NumRandom8;
		public int NumRandom9;
		public int NumRandom10;
		public int NumRandom11;
		

		/// <summary>
		/// Only flips the flag; the cacti move on the next IncrementarPuntos, when the retreat
		/// blocks see Dead.
		/// </summary>
		private void HaMuerto(Notification notificacion){
				Dead = true;
		}

		/// <summary>
		/// Each notification runs at most one attack branch, since the score tiers don't overlap
		/// and the Yvel signs exclude each other. Both retreat checks then run after it, so the
		/// side being attacked keeps its cacti raised while the other side is lowered. Cacti raised
		/// on earlier calls are not reset while Yvel keeps its sign, so raised cacti can build up
		/// on that side.
		/// </summary>
		private void IncrementarPuntos (Notification notificacion) {
				CounterScore = CounterScore + 1;
				// First tier, character falling (Yvel < 0), alive: three right cacti are raised.
				if(Yvel < 0 && CounterScore >=0 && CounterScore < LEVEL1 && Dead == false ){ 
						// Unity's integer Random.Range excludes its upper bound, so these picks
						// are 0–2, 4–6 and 8–10; indices 3, 7 and 11 are never chosen in this
						// tier.
						NumRandom0 = Random.Range(0, 3);
						NumRandom1 = Random.Range(4, 7);
                        NumRandom2 = Random.Range(8, 11);
						// The x from the cactus itself is kept and y is replaced, so each cactus
						// slides only vertically into attack height.
						CactusRight[NumRandom0].transform.position =  new Vector3(CactusRight[NumRandom0].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom1].transform.position =  new Vector3(CactusRight[NumRandom1].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom2].transform.position =  new Vector3(CactusRight[NumRandom2].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
				}
				
				// This first-tier left branch has no Dead test. If Dead is true it still raises
				// three cacti, but the retreat blocks further down lower them again in the same
				// call.
				if(Yvel > 0 && CounterScore >=0 && CounterScore < LEVEL1 ){ 
						NumRandom0 = Random.Range(0, 3);
						NumRandom1 = Random.Range(4, 7);
                        NumRandom2 = Random.Range(8, 11);
						CactusLeft[NumRandom0].transform.position =  new Vector3(CactusLeft[NumRandom0].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
                        CactusLeft[NumRandom1].transform.position =  new Vector3(CactusLeft[NumRandom1].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom2].transform.position =  new Vector3(CactusLeft[NumRandom2].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
				}

						////nivell2

				if(Yvel < 0 && CounterScore >= LEVEL1 && CounterScore < LEVEL2 && Dead == false){ 
						// Second tier, four picks per side: ranges 0–1, 3–4, 6–7 and 9–10, one
						// from each group.
						NumRandom0 = Random.Range(0, 2);
						NumRandom1 = Random.Range(3, 5);
						NumRandom2 = Random.Range(6, 8);
						NumRandom3 = Random.Range(9, 11);
						CactusRight[NumRandom0].transform.position =  new Vector3(CactusRight[NumRandom0].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom1].transform.position =  new Vector3(CactusRight[NumRandom1].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom2].transform.position =  new Vector3(CactusRight[NumRandom2].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom3].transform.position =  new Vector3(CactusRight[NumRandom3].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
				}
				
				// Mirror of the previous block for rising movement (Yvel > 0), using the left
				// array and YatackLeft.
				if(Yvel > 0 && CounterScore >= LEVEL1 && CounterScore < LEVEL2  && Dead == false){ 
						NumRandom0 = Random.Range(0, 2);
						NumRandom1 = Random.Range(3, 5);
						NumRandom2 = Random.Range(6, 8);
						NumRandom3 = Random.Range(9, 11);
						CactusLeft[NumRandom0].transform.position =  new Vector3(CactusLeft[NumRandom0].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
                        CactusLeft[NumRandom1].transform.position =  new Vector3(CactusLeft[NumRandom1].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom2].transform.position =  new Vector3(CactusLeft[NumRandom2].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom3].transform.position =  new Vector3(CactusLeft[NumRandom3].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
				}



				////nivel 3

				if(Yvel < 0 && CounterScore >= LEVEL2 && CounterScore < LEVEL3 && Dead == false){ 
						// Third tier, five picks: 0, 2–3, 5, 7 and 9–10. Ranges such as (0, 1) can
						// only return their lower bound, so those cacti are raised every time.
						NumRandom0 = Random.Range(0, 1);
						NumRandom1 = Random.Range(2, 4);
						NumRandom2 = Random.Range(5, 6);
						NumRandom3 = Random.Range(7, 8);
						NumRandom4 = Random.Range(9, 11);
						CactusRight[NumRandom0].transform.position =  new Vector3(CactusRight[NumRandom0].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom1].transform.position =  new Vector3(CactusRight[NumRandom1].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom2].transform.position =  new Vector3(CactusRight[NumRandom2].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom3].transform.position =  new Vector3(CactusRight[NumRandom3].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom4].transform.position =  new Vector3(CactusRight[NumRandom4].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
				}
				
				// Left-side mirror of the third tier for rising movement.
				if(Yvel > 0 && CounterScore >= LEVEL2 && CounterScore < LEVEL3  && Dead == false){ 
						NumRandom0 = Random.Range(0, 1);
						NumRandom1 = Random.Range(2, 4);
						NumRandom2 = Random.Range(5, 6);
						NumRandom3 = Random.Range(7, 8);
						NumRandom4 = Random.Range(9, 11);
						CactusLeft[NumRandom0].transform.position =  new Vector3(CactusLeft[NumRandom0].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
                        CactusLeft[NumRandom1].transform.position =  new Vector3(CactusLeft[NumRandom1].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom2].transform.position =  new Vector3(CactusLeft[NumRandom2].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom3].transform.position =  new Vector3(CactusLeft[NumRandom3].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom4].transform.position =  new Vector3(CactusLeft[NumRandom4].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
				}


				////levell 4 

				if(Yvel < 0 && CounterScore >= LEVEL3 && Dead == false){ 
						// Top tier with no upper score limit: the five third-tier picks plus two
						// wider ones below.
						NumRandom0 = Random.Range(0, 1);
						NumRandom1 = Random.Range(2, 4);
						NumRandom2 = Random.Range(5, 6);
						NumRandom3 = Random.Range(7, 8);
						NumRandom4 = Random.Range(9, 11);
						// NumRandom5 (0–4) and NumRandom6 (6–10) can land on an index already
						// chosen above. That cactus is then simply set again, so 5 to 7 distinct
						// cacti rise.
						NumRandom5 = Random.Range(0, 5);
						NumRandom6 = Random.Range(6, 11);
						CactusRight[NumRandom0].transform.position =  new Vector3(CactusRight[NumRandom0].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom1].transform.position =  new Vector3(CactusRight[NumRandom1].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom2].transform.position =  new Vector3(CactusRight[NumRandom2].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom3].transform.position =  new Vector3(CactusRight[NumRandom3].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom4].transform.position =  new Vector3(CactusRight[NumRandom4].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom5].transform.position =  new Vector3(CactusRight[NumRandom5].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
						CactusRight[NumRandom6].transform.position =  new Vector3(CactusRight[NumRandom6].transform.position.x, YatackRight , CactusRight[NumRandom0].transform.position.z);
				}
				
				// Left-side mirror of the top tier for rising movement.
				if(Yvel > 0 && CounterScore >= LEVEL3  && Dead == false ){ 
						NumRandom0 = Random.Range(0, 1);
						NumRandom1 = Random.Range(2, 4);
						NumRandom2 = Random.Range(5, 6);
						NumRandom3 = Random.Range(7, 8);
						NumRandom4 = Random.Range(9, 11);
						NumRandom5 = Random.Range(0, 5);
						NumRandom6 = Random.Range(6, 11);
						CactusLeft[NumRandom0].transform.position =  new Vector3(CactusLeft[NumRandom0].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
                        CactusLeft[NumRandom1].transform.position =  new Vector3(CactusLeft[NumRandom1].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom2].transform.position =  new Vector3(CactusLeft[NumRandom2].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom3].transform.position =  new Vector3(CactusLeft[NumRandom3].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom4].transform.position =  new Vector3(CactusLeft[NumRandom4].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom5].transform.position =  new Vector3(CactusLeft[NumRandom5].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
						CactusLeft[NumRandom6].transform.position =  new Vector3(CactusLeft[NumRandom6].transform.position.x, YatackLeft , CactusLeft[NumRandom0].transform.position.z);
				}

				/// Removel PASSIUS

				
				if(Yvel > 0 || Dead == true ){
						// Runs when rising or dead: all 12 right cacti go to YpasiveRight. It
						// comes after the attack blocks, so when Dead is true it cancels any
						// right-side raise made in this call.
						Debug.Log("retirada de la dreta");
						CactusRight[0].transform.position =  new Vector3(CactusRight[0].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[1].transform.position =  new Vector3(CactusRight[1].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[2].transform.position =  new Vector3(CactusRight[2].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						
						CactusRight[3].transform.position =  new Vector3(CactusRight[3].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[4].transform.position =  new Vector3(CactusRight[4].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[5].transform.position =  new Vector3(CactusRight[5].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						
						CactusRight[6].transform.position =  new Vector3(CactusRight[6].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[7].transform.position =  new Vector3(CactusRight[7].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[8].transform.position =  new Vector3(CactusRight[8].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						
						CactusRight[9].transform.position =  new Vector3(CactusRight[9].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[10].transform.position =  new Vector3(CactusRight[10].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						CactusRight[11].transform.position =  new Vector3(CactusRight[11].transform.position.x, YpasiveRight , CactusRight[0].transform.position.z);
						
				}
				// Left-side counterpart: it runs when falling or dead, after the attack blocks,
				// and moves all 12 left cacti to YpasiveLeft.
				if(Yvel <0 || Dead == true){
						CactusLeft[0].transform.position =  new Vector3(CactusLeft[0].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[1].transform.position =  new Vector3(CactusLeft[1].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
                        CactusLeft[2].transform.position =  new Vector3(CactusLeft[2].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						
                        CactusLeft[3].transform.position =  new Vector3(CactusLeft[3].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[4].transform.position =  new Vector3(CactusLeft[4].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[5].transform.position =  new Vector3(CactusLeft[5].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						
                        CactusLeft[6].transform.position =  new Vector3(CactusLeft[6].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[7].transform.position =  new Vector3(CactusLeft[7].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[8].transform.position =  new Vector3(CactusLeft[8].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						
                        CactusLeft[9].transform.position =  new Vector3(CactusLeft[9].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[10].transform.position =  new Vector3(CactusLeft[10].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
						CactusLeft[11].transform.position =  new Vector3(CactusLeft[11].transform.position.x, YpasiveLeft , CactusLeft[0].transform.position.z);
				}
		}

		// Use this for initialization
		void Start () {
			// Registers this component under the two notification names that match its handler
			// methods; both are posted by the character controller.
			NotificationCenter.DefaultCenter().AddObserver(this, "IncrementarPuntos");
				NotificationCenter.DefaultCenter().AddObserver(this, "HaMuerto");
		}
		
		// Update is called once per frame
		void Update () {
				// Sampled every frame so that each notification sees the current direction of
				// travel.
				Yvel = personajeRB.velocity.y;
		}
}
