/*
 * Holds a single animal name string as a plain data record.
 */
using LICC;
using UnityEngine;
using UnityEngine.UI;

public class ScrollerData {
    public string animalName;
}
