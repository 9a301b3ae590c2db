/*
 * Builds a playable scene in code and drives it one frame per word. The constructor creates a
 * player with a rigidbody, collider, animator and controller, plus two walls whose layer bits feed
 * the controller's masks, a destroyer, twelve cacti per side, the weather objects and a diamond
 * prefab, and then runs the first frame. Paso maps a word to a frame: a tap is pressed before the
 * frame, while wall, diamond and spike run as that frame's physics step, ahead of Start and
 * Update. Estado reads the resulting state back as one line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: lays out the scene in code, with the inspector fields
/// wired as the scene would, runs the frames and delivers the taps, collisions and triggers of a
/// play, one word a frame.
/// </summary>
public class Escena {

		public const string Eventos = "events: tap, wall, diamond, spike, wait";

		public GameObject jugador, paredR, paredL, destroyer;
		public ControladorPersonajePortrait personaje;
		public CactusIA cactus;
		public ClimaControler clima;
		public DiamondControler diamantes;
		public Admob admob;
		/// <summary>
		/// The player's collider. The diamond event passes it as the other collider, and the wall
		/// and spike events do nothing while it is disabled.
		/// </summary>
		Collider2D colisionador;

		/// <summary>Lays out a new scene and runs its first frame (Start, Update).</summary>
		public Escena () {
				// Destroys the objects of any earlier Escena, so FindObjectOfType and
				// OverlapCircle see only this scene's objects.
				Host.NewScene();
				jugador = new GameObject("Player");
				jugador.tag = "Player";
				jugador.AddComponent<Rigidbody2D>();
				colisionador = jugador.AddComponent<Collider2D>();
				jugador.AddComponent<Animator>();
				personaje = jugador.AddComponent<ControladorPersonajePortrait>();
				personaje.onBounce = Sonido("onBounce");
				personaje.onJump = Sonido("onJump");
				personaje.onDie = Sonido("onDie");
				personaje.comprobadorWall = jugador.transform;
				// The walls sit on the y axis, the right one at +9 and the left one at -9. Pared
				// places the player one unit inside whichever wall it hits.
				paredR = Objeto("WallR", 0, 9, "Wall");
				paredR.layer = 8;
				paredR.AddComponent<Collider2D>();
				paredL = Objeto("WallL", 0, -9, "Wall");
				paredL.layer = 9;
				paredL.AddComponent<Collider2D>();
				// The masks are 1 << 8 = 256 and 1 << 9 = 512. OverlapCircle tests mask & (1 <<
				// layer), so each mask matches one wall only.
				personaje.mascaraWallR = 1 << paredR.layer;
				personaje.mascaraWallL = 1 << paredL.layer;
				admob = new GameObject("Admob").AddComponent<Admob>();
				personaje.admob1 = admob;

				destroyer = Objeto("Destroyer", 0, 0, "Destroyer");
				destroyer.AddComponent<Collider2D>();

				cactus = new GameObject("CactusIA").AddComponent<CactusIA>();
				// The twelve x positions run from -10 to -10 + 1.6 * 11 = 7.6. Their y is the
				// passive height that CactusIA holds after its Awake, which AddComponent has
				// already run.
				cactus.CactusRight = new GameObject[12];
				cactus.CactusLeft = new GameObject[12];
				for (int i = 0; i < 12; i++) {
						cactus.CactusRight[i] = Objeto("CactusR" + i, -10 + 1.6f * i, cactus.YpasiveRight, "Untagged");
						cactus.CactusLeft[i] = Objeto("CactusL" + i, -10 + 1.6f * i, cactus.YpasiveLeft, "Untagged");
				}
				cactus.personajeRB = jugador.GetComponent<Rigidbody2D>();

				clima = new GameObject("ClimaControler").AddComponent<ClimaControler>();
				clima.SolYNubes = new GameObject("SolYNubes");
				clima.Lluvia = new GameObject("Lluvia");
				// Rain and snow start inactive. Estado reports snow first, then rain, then sun,
				// and "none" if all three are off.
				clima.Lluvia.SetActive(false);
				clima.Nieve = new GameObject("Nieve");
				clima.Nieve.SetActive(false);
				clima.rain = Sonido("rain");

				// The prefab is not in the scene list, so frames never start or update it and
				// Diamante only ever finds live clones.
				GameObject diamante = Host.Prefab("Diamond");
				diamante.AddComponent<Collider2D>();
				diamante.AddComponent<AudioSource>().clip = new AudioClip { name = "diamond" };
				diamante.AddComponent<DiamondDestroyer>();
				diamantes = new GameObject("DiamondControler").AddComponent<DiamondControler>();
				diamantes.diamondObj = new GameObject[] { diamante };

				// The first frame has no event; it runs Start and then Update for every script.
				Host.Frame(null);
		}

		static GameObject Objeto (string nombre, float x, float y, string tag) {
				GameObject go = new GameObject(nombre);
				go.tag = tag;
				go.transform.position = new Vector3(x, y, 0);
				return go;
		}

		static AudioSource Sonido (string nombre) {
				return new GameObject(nombre).AddComponent<AudioSource>();
		}

		/// <summary>
		/// Returns the first live DiamondDestroyer, or null when no diamond is live.
		/// </summary>
		public DiamondDestroyer Diamante () {
				return UnityEngine.Object.FindObjectOfType<DiamondDestroyer>();
		}

		/// <summary>One frame with the event of the word, delivered before the frame's Updates as
		/// Unity's physics step does. False for a word that is no event: no frame runs.</summary>
		public bool Paso (string palabra) {
				Action evento;
				switch (palabra) {
				case "tap":
						// The press lasts only through this frame's Updates, because Frame clears
						// it at the end.
						Host.Press(0);
						evento = null;
						break;
				case "wall":
						evento = Pared;
						break;
				case "diamond":
						// The diamond is looked up at physics time inside the frame. If none is
						// live, nothing happens.
						evento = () => {
								DiamondDestroyer d = Diamante();
								if (d) d.SendMessage("OnTriggerEnter2D", colisionador);
						};
						break;
				case "spike":
						evento = () => {
								if (colisionador.enabled) personaje.SendMessage("OnCollisionEnter2D", new Collision2D(destroyer));
						};
						break;
				case "wait":
						evento = null;
						break;
				default:
						// No frame runs, so an unknown word leaves the scene unchanged.
						return false;
				}
				Host.Frame(evento);
				return true;
		}

		// The player meets the wall it is heading for, is placed just inside it and bounces.
		void Pared () {
				if (!colisionador.enabled) {
						return;
				}
				Rigidbody2D rb = jugador.GetComponent<Rigidbody2D>();
				// A negative y velocity means the player is heading for the left wall at -9. For
				// example, velocity (-10, -10) places the player at y -8, turns the velocity into
				// (-10, 10) and sends the collision from paredL.
				bool izquierda = rb.velocity.y < 0;
				jugador.transform.position = new Vector3(jugador.transform.position.x, izquierda ? -8 : 8, 0);
				rb.velocity = new Vector2(rb.velocity.x, -rb.velocity.y);
				personaje.SendMessage("OnCollisionEnter2D", new Collision2D(izquierda ? paredL : paredR));
		}

		/// <summary>
		/// Collects the indices of cacti whose y equals the attack height exactly; a cactus at any
		/// other height counts as not raised.
		/// </summary>
		public List<int> Levantados (GameObject[] cactos, float yAtaque) {
				List<int> indices = new List<int>();
				for (int i = 0; i < cactos.Length; i++) {
						if (cactos[i].transform.position.y == yAtaque) indices.Add(i);
				}
				return indices;
		}

		public string Estado (string palabra) {
				Animator animator = jugador.GetComponent<Animator>();
				DiamondDestroyer d = Diamante();
				string tiempo = clima.Nieve.activeSelf ? "snow" : clima.Lluvia.activeSelf ? "rain" : clima.SolYNubes.activeSelf ? "sun" : "none";
				// The score shown is the weather controller's counter; CactusIA keeps its own
				// separate counter.
				return palabra + ": score " + clima.CounterScore
						+ " vel " + jugador.GetComponent<Rigidbody2D>().velocity
						+ " toRight " + personaje.toRight + " dead " + personaje.dead
						+ " WallJumpR " + animator.GetBool("WallJumpR") + " WallJumpL " + animator.GetBool("WallJumpL")
						+ " muerto " + animator.GetBool("muerto")
						+ " cactiR [" + string.Join(",", Levantados(cactus.CactusRight, cactus.YatackRight)) + "]"
						+ " cactiL [" + string.Join(",", Levantados(cactus.CactusLeft, cactus.YatackLeft)) + "]"
						+ " weather " + tiempo + " rain " + clima.rain.volume
						+ " diamond " + (d ? d.transform.position.ToString() : "none")
						+ " interstitials " + admob.interstitialsPedidos;
		}
}
