// Stand-in for Unity's AndroidJavaClass: the Java class of that name is the .NET class of the same
// full name among the loaded assemblies (stubs/AndroidHost provides them).
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private readonly Type m_Type;

        public AndroidJavaClass(string className)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                m_Type = asm.GetType(className);
                if (m_Type != null)
                {
                    return;
                }
            }
            // Throws a plain Exception, where Unity throws AndroidJavaException.
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            object result = Call(methodName, args);
            if (result == null)
            {
                return default(ReturnType);
            }
            return (ReturnType)Convert.ChangeType(result, typeof(ReturnType), CultureInfo.InvariantCulture);
        }

        private object Call(string methodName, object[] args)
        {
            // Takes the first public static method whose name and argument count match, and
            // converts each argument with Convert.ChangeType, where Unity matches a JNI signature
            // built from the argument types.
            foreach (MethodInfo m in m_Type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != methodName || ps.Length != args.Length)
                {
                    continue;
                }
                object[] converted = new object[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    converted[i] = Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
                }
                try
                {
                    return m.Invoke(null, converted);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
            throw new Exception("java.lang.NoSuchMethodError: no static method " + methodName + " in " + m_Type.FullName);
        }
    }
}
