/*
 * Routes messages to Unity's Debug console. If a message's string form contains
 * "NullReferenceException" or "thrown", log and error first write a fixed warning and pause the
 * editor with Debug.Break, then write the message itself. log writes it as a normal entry and
 * error writes it as a warning; break1 only pauses.
 */
using UnityEngine;

namespace com.game.log
{
    public class UnityLog
    {
        public static void log(object v)
        {
            string v1 = System.Convert.ToString(v);
            if (v1.Contains("NullReferenceException") || v1.Contains("thrown"))
            {
                Debug.LogWarning("发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针1");
                Debug.Break();
            }
            Debug.Log(v);
        }

        public static void break1()
        {
            Debug.Break();            
        }
        public static void error(object v)
        {
            string v1 = System.Convert.ToString(v);
            if (v1.Contains("NullReferenceException")||v1.Contains("thrown"))
            {
                Debug.LogWarning("发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针发生空指针");
                Debug.Break();
            }
            Debug.LogWarning(v);
        }
    }
}
