/*
 * Shared WaitForSeconds objects that coroutines yield instead of building a new one for each wait;
 * being static and read-only, there is one instance per duration for the whole run.
 */
using UnityEngine;

//Esperas prontas, para não criar um WaitForSeconds novo a cada vez (Mxx = 0,xx s, S1 = 1 s, S1M2 = 1,2 s, S2M5 = 2,5 s)
public static class Tempo
{
    /// <summary>
    /// Each wait counts scaled game time, so with Time.timeScale at 0.5 a yield of M10 lasts 0.2
    /// real seconds, and with timeScale at 0 the coroutine does not resume until it changes.
    /// </summary>
    public static readonly WaitForSeconds M02 = new WaitForSeconds(0.02f);
    public static readonly WaitForSeconds M03 = new WaitForSeconds(0.03f);
    public static readonly WaitForSeconds M04 = new WaitForSeconds(0.04f);
    public static readonly WaitForSeconds M05 = new WaitForSeconds(0.05f);
    public static readonly WaitForSeconds M07 = new WaitForSeconds(0.07f);
    public static readonly WaitForSeconds M08 = new WaitForSeconds(0.08f);
    public static readonly WaitForSeconds M10 = new WaitForSeconds(0.1f);
    public static readonly WaitForSeconds M20 = new WaitForSeconds(0.2f);
    public static readonly WaitForSeconds M30 = new WaitForSeconds(0.3f);
    public static readonly WaitForSeconds M35 = new WaitForSeconds(0.35f);
    public static readonly WaitForSeconds M40 = new WaitForSeconds(0.4f);
    public static readonly WaitForSeconds M50 = new WaitForSeconds(0.5f);
    public static readonly WaitForSeconds M55 = new WaitForSeconds(0.55f);
    public static readonly WaitForSeconds M60 = new WaitForSeconds(0.6f);
    public static readonly WaitForSeconds M75 = new WaitForSeconds(0.75f);
    public static readonly WaitForSeconds S1 = new WaitForSeconds(1f);
    public static readonly WaitForSeconds S1M2 = new WaitForSeconds(1.2f);
    public static readonly WaitForSeconds S2M5 = new WaitForSeconds(2.5f);
}
