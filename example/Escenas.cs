// Lo que guardan las escenas del juego, montado a mano como lo haría Unity al cargarlas.
using UnityEngine;
using UnityEngine.UI;

public static class Escenas {
	public static AudioClip Clip(string nombre) => new AudioClip { name = nombre };

	public static GameObject Panel(string nombre, bool activo = false) {
		var panel = new GameObject(nombre);
		panel.AddComponent<CPanel>();
		panel.SetActive(activo);
		return panel;
	}

	// Escena 0, el menú principal, con un botón con sonido para cada acción del menú.
	public static menuini Menu() {
		var go = new GameObject("menu");
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<menuini>();
		menu.GritoZombie = Clip("GritoZombie");
		menu.GritoBruja = Clip("GritoBruja");
		menu.PanelOscuro = new GameObject("PanelOscuro");
		menu.PanelOscuro.AddComponent<Image>().color = new Color(0, 0, 0, 0);
		menu.PanelOscuro.SetActive(false);
		menu.textosale = new GameObject("textosale").AddComponent<Text>();
		menu.PanelPremium = Panel("PanelPremium");
		Panel("PanelInfoPremium", true);
		menu.ImgCandado = new GameObject("candado");
		new GameObject("publicidadadmob").AddComponent<GoogleMobileAdsDemoScript>();
		foreach (var accion in new[] { "BtnPlay", "BtnPlayWitch", "BtnRate", "BtnTwitter", "BtnMasJuegos", "AbreAppEnduro", "AbreAppQR", "AbreAppMedidor" }) {
			var boton = new GameObject(accion);
			boton.AddComponent<AudioSource>();
			boton.AddComponent<ButtonSound>().beep = Clip("beep");
			boton.GetComponent<Button>().onClick.AddListener(() => menu.SendMessage(accion));
		}
		return menu;
	}

	// La entrada del nivel 1 (zombi) o 2 (bruja): la puerta, un modelo importado girado X = 270, y la llave de plata.
	public static GameObject Entrada(int nivel) {
		var puerta = new GameObject("puertaentrada");
		puerta.transform.rotation = Quaternion.Euler(270, 0, 0);
		puerta.AddComponent<AudioSource>();
		puerta.AddComponent<MeshRenderer>();
		dynamic script = nivel == 1 ? puerta.AddComponent<AbrePuertaEntrada>() : (Component)puerta.AddComponent<AbrePuertaEntradaBruja>();
		script.SonidoAbre = Clip("abre");
		script.SonidoError = Clip("error");
		if (nivel == 2) script.SonidoCierra = Clip("cierra");
		script.Pista = Panel("Pista");
		script.PistaDentro = Panel("PistaDentro");
		script.MensajeGana = Panel("MensajeGana");
		new GameObject("llave_plata");
		if (nivel == 1) new GameObject("publicidadadmob").AddComponent<GoogleMobileAdsDemoScript>();
		return puerta;
	}
}
