/*
 * Drives the player character: it starts moving down, and each tap sets a new velocity of
 * (-VelTap, ±VelTap). Sound, animator flags and a 50% interstitial ad chance are handled on
 * collisions. Touching "Wall" posts IncrementarPuntos with puntosGanados. Touching "Destroyer"
 * marks the character dead, and every later frame then posts HaMuerto. Wall overlap circles only
 * feed the animator.
 */
using UnityEngine;

public class ControladorPersonajePortrait : MonoBehaviour
{
		public float VelYInicial = -5f;
		public float VelTap = 10f;
		public bool toRight = true;
		public bool dead = false;
		private Animator animator;
		public int puntosGanados = 1;
		
		public LayerMask mascaraWallR;
		public LayerMask mascaraWallL;
		public Transform comprobadorWall;
		public float comprobadorRadio = 6f;
		public bool WallStrikeR;
		public bool WallStrikeL;
		public AudioSource onBounce;
		public AudioSource onJump;
		public AudioSource onDie;

		
		public Admob admob1;
		public int randomInter;
		
		void Awake () 
		{
				animator = GetComponent<Animator>();
		}
		

	void OnCollisionEnter2D (Collision2D coll) {
				if (coll.gameObject.tag == "Destroyer")
				{
						
						onDie.Play();
						animator.SetBool ("muerto", true);
						dead = true;
						// Turning the collider off keeps further collisions from firing after
						// death.
						collider2D.enabled = false;
						// funcion interstitial
						randomInter = Random.Range(0,2);
						if (randomInter == 1) {
								Debug.Log("mostrar inter!!!!");
								admob1.ShowInterstitial();
						}
						
				}
				if (coll.gameObject.tag == "Wall")
				{
						onBounce.Play();
						NotificationCenter.DefaultCenter().PostNotification(this, "IncrementarPuntos",puntosGanados);
				}
		}	


		void Start () {
				// Initial velocity (0, -5) makes the first Update set toRight to false.
				rigidbody2D.velocity = new Vector2 (0, VelYInicial);
		}
		
		void Update () 
		{
				admob1.ShowBanner();
				animator.SetFloat ("VelY", rigidbody2D.velocity.y);
				WallStrikeR = Physics2D.OverlapCircle (comprobadorWall.position, comprobadorRadio, mascaraWallR);
				WallStrikeL = Physics2D.OverlapCircle (comprobadorWall.position, comprobadorRadio, mascaraWallL);

				if (WallStrikeR) {
						animator.SetBool ("WallJumpR", true);
				} 
				if (!WallStrikeR) {
						animator.SetBool ("WallJumpR", false);
				}
				
				if (WallStrikeL) {
						animator.SetBool ("WallJumpL", true);
				} 
				if (!WallStrikeL) {
						animator.SetBool ("WallJumpL", false);
				}

				if (dead) {
						// Posted every frame while dead, not just once.
						NotificationCenter.DefaultCenter().PostNotification(this, "HaMuerto",puntosGanados);
				}



				// toRight follows the sign of vertical velocity (true when rising); a y of exactly
				// zero keeps the previous value.
				if (rigidbody2D.velocity.y > 0 && !toRight)
				{
						toRight = true;
				}
		
				if (rigidbody2D.velocity.y < 0 && toRight)
				{
						toRight = false;		
				}			
				

				if (Input.GetMouseButtonDown(0) && toRight && !dead ) 
				{		
						onJump.pitch = Random.Range(0.8f, 1.2f);
						onJump.Play();			
						// While rising, a tap gives (-10, 10) with the defaults. The next block
						// gives (-10, -10) while falling, so a tap never flips the vertical
						// direction.
						rigidbody2D.velocity = new Vector2 (-VelTap, VelTap);
				}

				if (Input.GetMouseButtonDown(0) && !toRight && !dead) 
				{
			
						onJump.pitch = Random.Range(0.8f, 1.2f);
						onJump.Play();
						rigidbody2D.velocity = new Vector2 (-VelTap, -VelTap);				
				}				
		}
}
