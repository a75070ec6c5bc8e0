/*
 * Erases every stored PlayerPrefs value, including money and unlock flags.
 */
using UnityEngine;

public class ClearData : MonoBehaviour
{
    public void ClearAllData()
    {
        PlayerPrefs.DeleteAll();
    }
}
