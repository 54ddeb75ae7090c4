using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

/// <summary>
/// Common operation with extensions methods
/// </summary>
internal static class Helpers
{
    /// <summary>
    /// Tests whether the program runs on Mono, where Windows itself (its DLLs, shell and window
    /// manager) is not there and some jobs take a managed path.
    /// </summary>
    public static bool IsMono()
    {
        return Type.GetType("Mono.Runtime") != null;
    }

    /// <summary>
    /// Tests whether the current value exists in the specified array of objects.
    /// </summary>
    public static bool ArrayContains(this object value, params object[] values)
    {
        bool found = false;

        foreach (object item in values)
        {
            // The value is the receiver of Equals, so a null value throws rather than matching a
            // null item.
            if (value.Equals(item))
            {
                found = true;
                break;
            }
        }

        return found;
    }

    /// <summary>
    /// Gets the element at the specified index of the array.
    /// </summary>
    public static object GetElement(this int index, object[] values)
    {
        return values[index];
    }

    /// <summary>
    /// Extracts a value from an array of name and value pairs by its name.
    /// </summary>
    /// <param name="name">The name to look for.</param>
    /// <param name="pairs">Array of alternating names and values.</param>
    public static object LookupValue(this object name, object[] pairs)
    {
        object result = null;

        // Steps by two over name and value pairs; with an odd length the last name has no value
        // and a match on it throws.
        for (int index = 0; index <= pairs.Length - 1; index += 2)
        {
            if (name.Equals(pairs[index]))
            {
                result = pairs[index + 1];
                break;
            }
        }
        // Null both when the name is missing and when its paired value is null.
        return result;
    }

    /// <summary>
    /// Tests whether the sequence contains any of the specified objects.
    /// </summary>
    public static bool ContainsAny<T>(this IEnumerable<T> source, EqualityComparer<T> comparer,
        params object[] values)
    {
        bool found = false;

        foreach (object value in values)
        {
            // Each value is cast to T, so a value of another type throws instead of counting as
            // absent.
            if (source.Contains((T)value, comparer))
            {
                found = true;
                break;
            }
        }

        return found;
    }

    /// <summary>
    /// Start a new thread.
    /// </summary>
    public static Thread StartThread(string name, ParameterizedThreadStart start, ThreadPriority priority,
        bool isBackground, object parameter)
    {
        Thread thread = new Thread(start) { Name = name, Priority = priority, IsBackground = isBackground, };
        thread.Start(parameter);
        return thread;
    }

    /// <summary>
    /// Start a new thread.
    /// </summary>
    public static Thread StartThread(string name, ThreadStart start, ThreadPriority priority, bool isBackground)
    {
        Thread thread = new Thread(start) { Name = name, Priority = priority, IsBackground = isBackground, };
        thread.Start();
        return thread;
    }

    /// <summary>
    /// Starts an application, but doesn't raise an error
    /// if the application fails to launch
    /// </summary>
    /// <param name="fileName">The application to start.</param>
    /// <param name="arguments">The command line arguments.</param>
    /// <param name="waitForIdle">Whether to wait until the application is idle.</param>
    /// <param name="timeout">The wait time in milliseconds, 0 for the default.</param>
    public static bool StartProcess(string fileName, string arguments, bool waitForIdle, int timeout)
    {
        bool success = true;
        try
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.UseShellExecute = true;

            // With shell execute this can return null when an existing process handles the
            // request.
            Process process = Process.Start(startInfo);

            if (waitForIdle)
            {
                if (timeout == 0)
                {
                    // Zero means wait up to 10000 milliseconds, ten seconds.
                    timeout = 10000;
                }
                // Throws when the started process has no window or message loop, and that failure
                // is swallowed below.
                process.WaitForInputIdle(timeout);
            }
        }
        catch
        {
            // Any failure, including a bad path or a wait error, yields false instead of an
            // exception.
            success = false;
        }
        return success;
    }

    /// <summary>
    /// Set a new value
    /// </summary>
    public static void SetRegistryValue(string subKeyName, string valueName, object value)
    {
        RegistryKey root = Registry.CurrentUser;
        // Opened writable under the current user hive; created when absent.
        RegistryKey subKey = root.OpenSubKey(subKeyName, true);
        if (subKey == null)
        {
            subKey = root.CreateSubKey(subKeyName);
        }
        subKey.SetValue(valueName, value);
        subKey.Close();
    }

    /// <summary>
    /// Read value from registry
    /// </summary>
    public static string GetRegistryString(this RegistryKey key, string valueName)
    {
        string result = null;

        if (key != null)
        {
            object value = key.GetValue(valueName);
            if (value != null)
            {
                // Only string kinds are returned; numeric and binary values give null even when
                // present.
                RegistryValueKind kind = key.GetValueKind(valueName);
                if (kind.ArrayContains(RegistryValueKind.String, RegistryValueKind.ExpandString,
                    RegistryValueKind.MultiString))
                {
                    result = value.ToString();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Get copyright information
    /// </summary>
    public static string GetAssemblyCopyright(this Assembly assembly)
    {
        if (assembly == null)
        {
            assembly = Assembly.GetExecutingAssembly();
        }

        AssemblyCopyrightAttribute attribute =
        (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

        return attribute.Copyright;
    }

    /// <summary>
    /// Get bit using byte or int32
    /// </summary>
    public static bool GetBit(this byte[] bytes, int byteIndex, int bitIndex)
    {
        // BitArray numbers bits from the least significant bit of each byte, so bitIndex 0 is the
        // low bit; byteIndex 1 with bitIndex 3 reads position 11.
        BitArray bits = new BitArray(bytes);
        int offset = byteIndex * 8;

        int position = offset + bitIndex;

        // Throws when the position is past the last bit of the array.
        return bits[position];
    }

    /// <summary>
    /// Is null or empty
    /// </summary>
    public static bool IsNullOrEmpty(this Array array)
    {
        if (array == null)
        {
            return true;
        }

        return array.Length == 0;
    }
}
