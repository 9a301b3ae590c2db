/*
 * xUnit tests that play short word sequences through a fresh Escena and check the scripts' effects
 * through fields, animator flags, playing sounds and the live objects. Each test builds its own
 * scene, and the constructor wipes the one static scene first, so the tests cannot run in
 * parallel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JuegoTests {

		/// <summary>
		/// Asserts each word is a known event, so a mistyped word fails the test instead of being
		/// skipped.
		/// </summary>
		static Escena Jugar (params string[] palabras) {
				Escena escena = new Escena();
				foreach (string palabra in palabras) Assert.True(escena.Paso(palabra));
				return escena;
		}

		static Vector2 Velocidad (Escena e) { return e.jugador.GetComponent<Rigidbody2D>().velocity; }

		static Animator Animador (Escena e) { return e.jugador.GetComponent<Animator>(); }

		static List<int> Raised (Escena e, bool derecha) {
				return derecha ? e.Levantados(e.cactus.CactusRight, e.cactus.YatackRight) : e.Levantados(e.cactus.CactusLeft, e.cactus.YatackLeft);
		}

		static void AllPassive (Escena e, bool derecha) {
				foreach (GameObject c in derecha ? e.cactus.CactusRight : e.cactus.CactusLeft) {
						Assert.Equal(derecha ? e.cactus.YpasiveRight : e.cactus.YpasiveLeft, c.transform.position.y);
				}
		}

		/// <summary>
		/// After the first frame the player falls straight, at x velocity 0 and y velocity
		/// VelYInicial, and a diamond has spawned above 0.
		/// </summary>
		[Fact]
		public void Start_FallsSpawnsDiamondOnPlusYSilentRainAndBanner () {
				Escena e = Jugar();
				Assert.Equal(0f, Velocidad(e).x);
				Assert.Equal(e.personaje.VelYInicial, Velocidad(e).y);
				Assert.True(e.Diamante().transform.position.y > 0);
				Assert.Equal(0f, e.clima.rain.volume);
				Assert.True(e.admob.bannerPedido);
		}

		/// <summary>
		/// A jump keeps the sign of the current y motion: it gives (-10, -10) while falling and
		/// (-10, 10) after a wall has flipped the y velocity to positive.
		/// </summary>
		[Fact]
		public void Tap_JumpsInCurrentVerticalDirection () {
				Escena e = Jugar("tap");
				Assert.Equal(new Vector2(-10, -10), Velocidad(e));
				Assert.True(e.personaje.onJump.isPlaying);
				e = Jugar("wall", "tap");
				Assert.Equal(new Vector2(-10, 10), Velocidad(e));
				Assert.True(e.personaje.onJump.isPlaying);
		}

		/// <summary>
		/// After a bounce the velocity reads (0, 5). Both score counters count each wall.
		/// </summary>
		[Fact]
		public void Wall_BouncesAndScoresOnePointInBothCounters () {
				Escena e = Jugar("wall");
				Assert.True(e.personaje.onBounce.isPlaying);
				Assert.Equal(new Vector2(0, 5), Velocidad(e));
				Assert.Equal(1, e.cactus.CounterScore);
				Assert.Equal(1, e.clima.CounterScore);
				e.Paso("wall");
				Assert.Equal(2, e.cactus.CounterScore);
				Assert.Equal(2, e.clima.CounterScore);
		}

		/// <summary>
		/// The first wall hit is the left one, because the player starts falling toward -y. Cacti
		/// then rise only on the far, right side.
		/// </summary>
		[Fact]
		public void Cacti_RiseOnTheFarWallAndLowerOnTheNear () {
				Escena e = Jugar("wall");
				Assert.Equal(3, Raised(e, true).Count);
				AllPassive(e, false);
				e.Paso("wall");
				Assert.Equal(3, Raised(e, false).Count);
				AllPassive(e, true);
		}

		/// <summary>
		/// Fourteen walls keep the sun and silent rain. The fifteenth turns rain on at volume 1.
		/// </summary>
		[Fact]
		public void Weather_TurnsToAudibleRainAtFifteen () {
				Escena e = Jugar();
				for (int i = 0; i < 14; i++) e.Paso("wall");
				Assert.True(e.clima.SolYNubes.activeSelf);
				Assert.Equal(0f, e.clima.rain.volume);
				e.Paso("wall");
				Assert.False(e.clima.SolYNubes.activeSelf);
				Assert.True(e.clima.Lluvia.activeSelf);
				Assert.Equal(1f, e.clima.rain.volume);
		}

		[Fact]
		public void Diamond_PickupRespawnsOnAlternatingSides () {
				Escena e = Jugar();
				DiamondDestroyer primero = e.Diamante();
				e.Paso("diamond");
				Assert.False(primero.gameObject);
				// The pickup sound plays on another live source after the picked diamond is
				// destroyed.
				Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip == primero.audio.clip);
				Assert.True(e.Diamante().transform.position.y < 0);
				e.Paso("diamond");
				Assert.True(e.Diamante().transform.position.y > 0);
		}

		/// <summary>
		/// randomInter is random, so the loop builds up to 200 scenes until both values have been
		/// seen. Each scene starts a fresh interstitial count.
		/// </summary>
		[Fact]
		public void Death_DiesAndAsksForAnInterstitialWhenRandomInterIsOne () {
				HashSet<int> vistos = new HashSet<int>();
				for (int i = 0; i < 200 && vistos.Count < 2; i++) {
						Escena e = Jugar("spike");
						Assert.True(e.personaje.onDie.isPlaying);
						Assert.True(Animador(e).GetBool("muerto"));
						Assert.True(e.personaje.dead);
						Assert.False(e.jugador.GetComponent<Collider2D>().enabled);
						Assert.True(e.cactus.Dead);
						Assert.Equal(e.personaje.randomInter == 1 ? 1 : 0, e.admob.interstitialsPedidos);
						vistos.Add(e.personaje.randomInter);
				}
				Assert.Equal(2, vistos.Count);
		}

		[Fact]
		public void WallStrike_SetsTheAnimatorFlagOfTheWallOnly () {
				Escena e = Jugar("wall");
				Assert.True(Animador(e).GetBool("WallJumpL"));
				Assert.False(Animador(e).GetBool("WallJumpR"));
				e.Paso("wall");
				Assert.True(Animador(e).GetBool("WallJumpR"));
				Assert.False(Animador(e).GetBool("WallJumpL"));
		}

		/// <summary>
		/// The side is read from Yvel before the wall frame. The count of raised cacti grows at
		/// each LEVEL threshold: 3, then 4, then 5, then 5 to 7. The other side stays passive
		/// throughout.
		/// </summary>
		[Fact]
		public void CactusBands_GrowWithTheScoreOnTheSideYvelPicks () {
				Escena e = Jugar();
				for (int puntos = 1; puntos <= 20; puntos++) {
						bool derecha = e.cactus.Yvel < 0;
						e.Paso("wall");
						int levantados = Raised(e, derecha).Count;
						if (puntos < e.cactus.LEVEL1) Assert.Equal(3, levantados);
						else if (puntos < e.cactus.LEVEL2) Assert.Equal(4, levantados);
						else if (puntos < e.cactus.LEVEL3) Assert.Equal(5, levantados);
						else Assert.InRange(levantados, 5, 7);
						AllPassive(e, !derecha);
				}
		}

		/// <summary>
		/// Once the collider is off, Pared returns early and the tap changes nothing, so the
		/// velocity stays at (0, -5).
		/// </summary>
		[Fact]
		public void AfterDeath_WallScoresNothingAndTapKeepsTheVelocity () {
				Escena e = Jugar("spike", "wall", "tap");
				Assert.Equal(0, e.clima.CounterScore);
				Assert.Equal(0, e.cactus.CounterScore);
				Assert.Equal(new Vector2(0, -5), Velocidad(e));
		}

		[Fact]
		public void DiamondTriggeredByOtherThanPlayer_GoesSilentlyWithNoRespawn () {
				Escena e = Jugar();
				DiamondDestroyer d = e.Diamante();
				// A trigger from a collider other than the player's removes the diamond silently,
				// and the next frame spawns none.
				d.SendMessage("OnTriggerEnter2D", e.destroyer.GetComponent<Collider2D>());
				Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip == d.audio.clip);
				Assert.False(d.gameObject);
				e.Paso("wait");
				Assert.Null(e.Diamante());
		}

		[Fact]
		public void Snow_ReplacesRainPastTheSnowCount () {
				Escena e = Jugar();
				// The counter is set far past the snow count; a single wait frame lets Update
				// switch the weather.
				e.clima.CounterScore = 100000;
				e.Paso("wait");
				Assert.False(e.clima.Lluvia.activeSelf);
				Assert.True(e.clima.Nieve.activeSelf);
		}
}
