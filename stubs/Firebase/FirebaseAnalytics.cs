// Stand-in of the Firebase analytics service: LogEvent prints the event and its parameters through
// Debug.Log; nothing is sent.
using System.Text;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventSelectContent = "select_content";
        public const string ParameterItemName = "item_name";
        public const string UserPropertySignUpMethod = "sign_up_method";

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            StringBuilder line = new StringBuilder("Analytics event: ").Append(name);
            foreach (Parameter parameter in parameters)
            {
                line.Append(' ').Append(parameter.Name).Append('=').Append(parameter.Value);
            }
            Debug.Log(line.ToString());
        }
    }
}
