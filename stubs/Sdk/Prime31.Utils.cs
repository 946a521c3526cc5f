// Plain stand-in for the Prime31 Utils helper: logObject writes a one-line dump through UnityEngine.Debug.Log.
using System.Collections;
using System.Collections.Generic;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            string line;
            if (obj == null) line = "null";
            else if (obj is string) line = (string)obj;
            else if (obj is IEnumerable)
            {
                var items = new List<string>();
                foreach (var item in (IEnumerable)obj) items.Add(item == null ? "null" : item.ToString());
                line = "[" + string.Join(", ", items) + "]";
            }
            else line = obj.ToString();
            UnityEngine.Debug.Log(line);
        }
    }
}
