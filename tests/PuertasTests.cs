/*
 * Checks the door scripts on scenes built by hand: the entrance doors from Escenas.Entrada, doors
 * driven by trigger enter and exit (DoorOpening), and doors opened by touch (abrepuerta). Touches,
 * collisions and triggers are sent straight to the door with SendMessage. Doors open only once
 * their key object has been destroyed. The tests check recorded sounds, panels found by name,
 * animation names and the door's turn about Y.
 */
using UnityEngine;
using Xunit;

public class PuertasTests : Prueba {
	// Con la llave de plata en la escena: error y pista una vez; sin ella se abre y gira hasta el tope.
	static void AbreYParaEn(int nivel, float tope) {
		var puerta = Escenas.Entrada(nivel);
		// One frame runs before the first touch, so the door script's Start, if it has one, has
		// already run.
		Escena.Frame(1 / 60f);
		puerta.SendMessage("Tetoca");
		puerta.SendMessage("Tetoca");
		Frames(1);
		Assert.NotNull(GameObject.Find("Pista"));
		// The model is turned 270 on X, which eulerAngles reads as gimbal lock. So a shut door
		// reads y = 0, and any turn about the vertical shows up in y.
		Assert.Equal(0, puerta.transform.eulerAngles.y);
		Object.Destroy(GameObject.Find("llave_plata"));
		puerta.SendMessage("Tetoca");
		Frames(30);
		// Thirty seconds give the door time to stop turning; y must land within 0.2 degrees above
		// the stop, 258 for the zombie entrance and 45 for the witch one.
		Assert.InRange(puerta.transform.eulerAngles.y, tope, tope + 0.2f);
		Assert.Equal(new[] { "error", "abre" }, Sonidos(puerta));
	}
	[Fact]
	public void LaEntradaZombiSeAbreSinLaLlaveYParaEn258() => AbreYParaEn(1, 258);
	[Fact]
	public void LaEntradaBrujaSeAbreSinLaLlaveYParaEn45() => AbreYParaEn(2, 45);

	// El jugador la abre al chocar; dentro, con la llave verde, pista; sin ella gana una sola vez.
	static void DentroGanaSinLaLlaveVerde(int nivel, string cierra) {
		var puerta = Escenas.Entrada(nivel);
		var llave = Objeto("llaveverde");
		Escena.Frame(1 / 60f);
		// The collision comes from an object tagged Player. After one second the door must stand
		// near 10 degrees, and CierraPuerta must bring it back to 0 within another second.
		puerta.SendMessage("OnCollisionEnter", new Collision { gameObject = Objeto("jugador", "Player") });
		Frames(1);
		Assert.InRange(puerta.transform.eulerAngles.y, 9.9f, 10.1f);
		puerta.SendMessage("CierraPuerta");
		Frames(1);
		Assert.Equal(0, puerta.transform.eulerAngles.y, 3);
		puerta.SendMessage("Tetoca");
		puerta.SendMessage("Tetoca");
		Assert.NotNull(GameObject.Find("PistaDentro"));
		Object.Destroy(llave);
		puerta.SendMessage("Tetoca");
		puerta.SendMessage("Tetoca");
		Assert.NotNull(GameObject.Find("MensajeGana"));
		Assert.False(puerta.GetComponent<MeshRenderer>().enabled);
		// Closing plays error on level 1 and the cierra clip on level 2, the only level whose
		// Entrada sets SonidoCierra.
		Assert.Equal(new[] { "abre", cierra, "error", "abre" }, Sonidos(puerta));
	}
	[Fact]
	public void DentroDeLaEntradaZombiSeGanaConAnuncio() {
		DentroGanaSinLaLlaveVerde(1, "error");
		// Only Entrada(1) creates publicidadadmob, so only this entrance can show the full-screen
		// ad on winning.
		Assert.Equal(new[] { "completo" }, GameObject.Find("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>().Mostrados);
	}
	[Fact]
	public void DentroDeLaEntradaBrujaSeGanaSinAnuncio() => DentroGanaSinLaLlaveVerde(2, "cierra");

	static GameObject PuertaTrigger(string tag) {
		var puerta = Objeto("puerta", tag);
		puerta.AddComponent<Animation>();
		puerta.AddComponent<DoorOpening>();
		return puerta;
	}
	/// <summary>
	/// Gives the last name passed to Animation.Play, or null if nothing was played.
	/// </summary>
	static string Animacion(GameObject go) => go.GetComponent<Animation>().Reproducida;

	[Fact]
	public void ElVecinoAbreYCierraLasPuertasTrigger() {
		var vecino = Objeto("vecino", "vecino").AddComponent<BoxCollider>();
		// The door's tag picks the clips: a door tagged puerta plays the interior ones, and any
		// other tag plays Open and Close.
		var interior = PuertaTrigger("puerta");
		interior.SendMessage("OnTriggerEnter", vecino);
		Assert.Equal("OpenInteriorDoor", Animacion(interior));
		interior.SendMessage("OnTriggerExit", vecino);
		Assert.Equal("CloseInteriorDoor", Animacion(interior));
		var otra = PuertaTrigger("Untagged");
		otra.SendMessage("OnTriggerEnter", vecino);
		Assert.Equal("Open", Animacion(otra));
		otra.SendMessage("OnTriggerExit", vecino);
		Assert.Equal("Close", Animacion(otra));
	}

	[Fact]
	public void ElJugadorAbreLaPuertaTriggerCuandoSuLlaveYaNoEsta() {
		var jugador = Objeto("jugador", "Player").AddComponent<BoxCollider>();
		var puerta = PuertaTrigger("Untagged");
		var door = puerta.GetComponent<DoorOpening>();
		door.LLave = Objeto("llave");
		door.VentanaLLave = Escenas.Panel("VentanaLLave");
		// While the llave object exists, the door stays shut and VentanaLLave is shown. Once the
		// key is destroyed, entering must open the door, and leaving the trigger must not close it
		// again.
		puerta.SendMessage("OnTriggerEnter", jugador);
		Assert.Null(Animacion(puerta));
		Assert.True(door.VentanaLLave.activeSelf);
		Object.Destroy(door.LLave);
		puerta.SendMessage("OnTriggerEnter", jugador);
		puerta.SendMessage("OnTriggerExit", jugador);
		Assert.Equal("Open", Animacion(puerta));
	}

	static GameObject PuertaTocable(string nombre) {
		var puerta = Objeto(nombre);
		puerta.AddComponent<Animation>();
		puerta.AddComponent<AudioSource>();
		puerta.AddComponent<BoxCollider>();
		var script = puerta.AddComponent<abrepuerta>();
		script.sonido = Escenas.Clip("abre");
		script.sonido_error = Escenas.Clip("error");
		script.Pista = Escenas.Panel("Pista");
		return puerta;
	}

	[Fact]
	public void LaPuerta1SeAbreUnaVezSinLaLlaveDorada() {
		var puerta = PuertaTocable("puerta1");
		var llave = Objeto("llavedorada");
		Escena.Frame(1 / 60f);
		// Two touches with llavedorada present give one error and the hint but no animation. After
		// the key is gone, two more touches must play the opening sound only once.
		puerta.SendMessage("Tetoca");
		puerta.SendMessage("Tetoca");
		Assert.Null(Animacion(puerta));
		Assert.NotNull(GameObject.Find("Pista"));
		Object.Destroy(llave);
		puerta.SendMessage("Tetoca");
		puerta.SendMessage("Tetoca");
		Assert.Equal("abrepuerta", Animacion(puerta));
		Assert.Equal(new[] { "error", "abre" }, Sonidos(puerta));
	}

	[Fact]
	public void LaPuertaZombiDespiertaAlVecinoSinLaLlaveRoja() {
		var puerta = PuertaTocable("puertazombie");
		var llave = Objeto("llaveroja");
		var vecino = Objeto("vecino", "vecino").AddComponent<zombie>();
		vecino.enabled = false;
		// The player stands 10 units away on X. The disabled neighbour does not move, since Frame
		// updates only enabled scripts.
		Objeto("jugador", "Player").transform.position = new Vector3(10, 0, 0);
		Escena.Frame(1 / 60f);
		puerta.SendMessage("Tetoca");
		Assert.NotNull(GameObject.Find("Pista"));
		Assert.False(vecino.enabled);
		Object.Destroy(llave);
		puerta.SendMessage("Tetoca");
		Assert.False(puerta.GetComponent<BoxCollider>().enabled);
		Assert.Equal("abrepuerta", Animacion(puerta));
		// Once the door wakes the neighbour, one second of frames moves it toward the player at
		// velocidad 1. That is 60 steps of 1/60, so x reaches 1.
		Frames(1);
		Assert.Equal(1, vecino.transform.position.x, 3);
	}
}
