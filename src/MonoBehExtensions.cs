/*
 * Lets callers pass a method as a delegate to Unity's name-based Invoke and coroutine calls. Each
 * wrapper takes only the delegate's method name and hands that string to the MonoBehaviour. The
 * delegate's target is not passed, so the name is looked up on monoBeh itself and must be one of
 * its own methods; an anonymous method has no matching name there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MonoBehExtensions
{
    public delegate void Task();
    public delegate IEnumerator CoroutineTask();

    public static void Invoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        monoBeh.Invoke(task.Method.Name, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        string name = task.Method.Name;

        // Cancelling first drops every pending call of that name, so only the new delay remains; a
        // plain Invoke would add a second call instead.
        monoBeh.CancelInvoke(name);
        monoBeh.Invoke(name, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
    {
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void CancelInvoke(this MonoBehaviour monoBeh, Task task)
    {
        monoBeh.CancelInvoke(task.Method.Name);
    }

    public static void InvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        monoBeh.InvokeRepeating(task.Method.Name, delay, rate);
    }

    public static void ReinvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        string name = task.Method.Name;

        // As in Reinvoke, any repeating or one-off call of that name is stopped before the new
        // schedule starts.
        monoBeh.CancelInvoke(name);
        monoBeh.InvokeRepeating(name, delay, rate);
    }

    public static Coroutine StartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        // Starting by name is what allows the name-based StopCoroutine below to find and stop this
        // coroutine later.
        return monoBeh.StartCoroutine(task.Method.Name);
    }

    public static void StopCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
    }

    /// <param name="coroName">Coroutine name to find and restart</param>
    /// <returns>Returns a new restarted Coroutine</returns>
    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
    {
        // Stopping first keeps two copies of the same coroutine from running side by side.
        monoBeh.StopCoroutine(coroName);
        return monoBeh.StartCoroutine(coroName);
    }

    /// <summary>
    /// Restarts a coroutine safely.
    /// </summary>
    /// <param name="task">Method of the type "IEnumerator MyCoroutineMethod()" that we want to restart.</param>
    /// <returns>Returns a new restarted Coroutine</returns>
    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
        return monoBeh.StartCoroutine(task.Method.Name);
    }
}
