using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the scenes as the start program registers them, with its own PlayerPrefs
/// file, and plays them with the start's commands.
/// </summary>
public abstract class Prueba : IDisposable
{
    protected readonly List<string> salida = new List<string>();

    protected Prueba()
    {
        PlayerPrefs.ruta = Path.GetTempFileName();
        Motor.Salida = salida.Add;
        Escenas.Registrar();
    }

    public void Dispose() => File.Delete(PlayerPrefs.ruta);

    protected static void Jugar(params string[] lineas)
    {
        foreach (string linea in lineas) Programa.Ejecutar(linea);
    }

    // Holds the keys until the condition holds, as a player would.
    protected static void Hasta(string teclas, Func<bool> condicion, int maximo = 3000)
    {
        for (int i = 0; !condicion(); i++)
        {
            Assert.True(i < maximo, "not reached holding " + teclas);
            Jugar(teclas);
        }
    }

    protected static T De<T>(string nombre) => Motor.Buscar(nombre).GetComponent<T>();
    protected static bool Activo(string nombre) => Motor.Buscar(nombre)?.activeInHierarchy == true;
    protected static MonkMovement Monje => De<MonkMovement>("Monk");
    protected static GameEvent Juego => De<GameEvent>("GameEvent");
    protected static float X(string nombre) => Motor.Buscar(nombre).transform.position.x;

    // A saved game, as the zones write it.
    protected static void Guardado(string punto_control, params string[] habilidades)
    {
        PlayerPrefs.SetString("partida", "Si");
        PlayerPrefs.SetString("punto_control", punto_control);
        foreach (string h in habilidades) PlayerPrefs.SetInt(h, 1);
    }
}
