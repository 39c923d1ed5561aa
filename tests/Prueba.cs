using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// La escena, el tiempo y PlayerPrefs del stand-in son compartidos: una prueba a la vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba hace la parte de Unity: empieza con una escena vacía, la monta y corre sus frames.
public abstract class Prueba {
	protected Prueba() { Escena.Reinicia(); }

	protected static void Frames(float segundos) {
		for (int i = 0; i < segundos * 60; i++) Escena.Frame(1 / 60f);
	}
	protected static GameObject Objeto(string nombre, string tag = "Untagged") => new GameObject(nombre) { tag = tag };
	protected static IEnumerable<string> Sonidos(GameObject go) => go.GetComponent<AudioSource>().Sonados.Select(c => c.name);
}
