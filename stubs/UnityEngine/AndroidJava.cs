// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass: this is not an Android player, so there
// is no Java side; each call is logged and gives the type's default.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log(string.Format("AndroidJavaObject {0}.{1}: no Java side", className, fieldName));
            return default(FieldType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
