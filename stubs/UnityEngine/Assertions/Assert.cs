// Stands in for Unity's engine API (UnityEngine.Assertions.Assert): failed assertions are logged, as
// in Unity's player builds with assertions on; they do not throw.
using System.Collections.Generic;

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static bool raiseExceptions = false;

        static void Fail(string message)
        {
            if (raiseExceptions) throw new AssertionException(message);
            Debug.LogAssertion(message);
        }

        public static void IsTrue(bool condition) { IsTrue(condition, null); }
        public static void IsTrue(bool condition, string message) { if (!condition) Fail("Assertion failed. Value was False" + Suffix(message)); }
        public static void IsFalse(bool condition) { IsFalse(condition, null); }
        public static void IsFalse(bool condition, string message) { if (condition) Fail("Assertion failed. Value was True" + Suffix(message)); }
        public static void IsNull(object value) { IsNull(value, null); }
        public static void IsNull(object value, string message) { if (!IsNullLike(value)) Fail("Assertion failed. Value was not Null" + Suffix(message)); }
        public static void IsNotNull(object value) { IsNotNull(value, null); }
        public static void IsNotNull(object value, string message) { if (IsNullLike(value)) Fail("Assertion failed. Value was Null" + Suffix(message)); }
        public static void AreEqual<T>(T expected, T actual) { AreEqual(expected, actual, null); }
        public static void AreEqual<T>(T expected, T actual, string message)
        {
            if (!EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Assertion failed. Values are not equal. Expected: " + expected + " == " + actual + Suffix(message));
        }
        public static void AreNotEqual<T>(T expected, T actual) { AreNotEqual(expected, actual, null); }
        public static void AreNotEqual<T>(T expected, T actual, string message)
        {
            if (EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Assertion failed. Values are equal. Expected: " + expected + " != " + actual + Suffix(message));
        }

        static bool IsNullLike(object value)
        {
            Object o = value as Object;
            return value == null || ((object)o != null && o == null);
        }
        static string Suffix(string message) { return string.IsNullOrEmpty(message) ? "" : "\n" + message; }
    }

    public class AssertionException : System.Exception
    {
        public AssertionException(string message) : base(message) { }
    }
}
