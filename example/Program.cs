/*
 * Runs the ad module without an engine: it adds AdsManager and AdInitialization, sets each private
 * string field of AdInitialization to "sample-" plus the field name, and lets name=value arguments
 * override those values. It then advances UnityHost six seconds, adds an Adshow, and replays every
 * other argument as a click, advancing one 60th of a second after each.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program
{
    private static MethodInfo Click(Type type, string name)
    {
        var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        return method != null && method.GetParameters().Length == 0 ? method : null;
    }

    public static void Main(string[] args)
    {
        new GameObject("AdsManager").AddComponent<AdsManager>();
        var adInitialization = new GameObject("AdInitialization").AddComponent<AdInitialization>();
        var idFields = new Dictionary<string, FieldInfo>();
        foreach (var field in typeof(AdInitialization).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (field.FieldType == typeof(string))
            {
                idFields[field.Name] = field;
                field.SetValue(adInitialization, "sample-" + field.Name);
            }
        }
        var clicks = new List<string>();
        foreach (var arg in args)
        {
            // Splits at the first '=' only, so 'X=a=b' sets field X to 'a=b'; an argument with no
            // '=', or one naming no string field, becomes a click.
            var pair = arg.Split('=', 2);
            if (pair.Length == 2 && idFields.ContainsKey(pair[0]))
            {
                idFields[pair[0]].SetValue(adInitialization, pair[1]);
            }
            else
            {
                clicks.Add(arg);
            }
        }
        UnityHost.Advance(6f);
        var adshow = new GameObject("Adshow").AddComponent<Adshow>();
        foreach (var click in clicks)
        {
            Console.WriteLine("> " + click);
            // A click goes to a public parameterless method declared on Adshow, then on
            // AdsManager, and only then to a GUI button drawn in the last OnGUI pass.
            if (Click(typeof(Adshow), click) != null)
            {
                UnityHost.Send(adshow, click);
            }
            else if (Click(typeof(AdsManager), click) != null)
            {
                UnityHost.Send(AdsManager.Instance, click);
            }
            else if (!UnityHost.Press(click))
            {
                Console.WriteLine("No method of Adshow or AdsManager and no button on screen is named " + click);
            }
            UnityHost.Advance(1f / 60);
        }
    }
}
