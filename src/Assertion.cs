/*
 * Check logs msg1, formatted with msg2, as an error only when the condition is false and msg1 is
 * not empty, and then returns the condition.
 */
using UnityEngine;

public class Assertion
{
    public static bool Check(bool condi, string msg1 = "", object msg2 = null)
    {
        if (!condi && !string.IsNullOrEmpty(msg1))
        {
            Debug.LogError(string.Format(msg1, msg2));
        }
        return condi;
    }

    public static void Fail()
    {
        Debug.LogError("Fatal error!");
    }
}
