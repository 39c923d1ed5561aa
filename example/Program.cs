// El arranque, la parte de Unity: carga la escena 0 (el menú), pulsa el botón pedido (BtnPlay si no se pide
// ninguno; Escape pulsa la tecla atrás) y, si se carga el nivel 1 o 2, monta su entrada y abre la puerta.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float frame = 1 / 60f;
string boton = args.Length > 0 ? args[0] : "BtnPlay";

Console.WriteLine("Escena 0: el menú");
var menu = Escenas.Menu();
var fuentes = Escena.Objetos.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null).ToList();
Escena.Frame(frame);
if (boton == "Escape") {
	Console.WriteLine("Pulsa la tecla atrás");
	Input.Pulsadas.Add(KeyCode.Escape);
} else {
	Console.WriteLine("Pulsa " + boton);
	GameObject.Find(boton).GetComponent<Button>().onClick.Invoke();
}
for (int i = 0; i < 300 && Application.NivelCargado < 0 && !Application.Salido; i++) Escena.Frame(frame);
Console.WriteLine("Sonidos: " + string.Join(", ", fuentes.SelectMany(f => f.Sonados).Select(c => c.name)));
if (Application.UrlAbierta != null) Console.WriteLine("Abre " + Application.UrlAbierta);
if (Application.Salido) Console.WriteLine(menu.textosale.text + " El juego se cierra.");
if (Application.NivelCargado < 1) return;

int nivel = Application.NivelCargado;
Console.WriteLine("Carga el nivel " + nivel + ": la entrada");
var puerta = Escenas.Entrada(nivel);
Escena.Frame(frame);
Console.WriteLine("Toca la puerta con la llave de plata en la escena");
puerta.SendMessage("Tetoca");
Console.WriteLine("Pista a la vista: " + (GameObject.Find("Pista") != null));
Console.WriteLine("Coge la llave y toca la puerta");
UnityEngine.Object.Destroy(GameObject.Find("llave_plata"));
puerta.SendMessage("Tetoca");
float angulo;
do {
	angulo = puerta.transform.eulerAngles.y;
	Escena.Frame(frame);
} while (puerta.transform.eulerAngles.y != angulo);
Console.WriteLine("La puerta se para en " + angulo + " grados. Sonidos: " + string.Join(", ", puerta.GetComponent<AudioSource>().Sonados.Select(c => c.name)));
