// The host's part of what Unity does: a button's onClick or an animation event calling a public
// method, and collisions and triggers from the physics engine.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>The object of that name or path (or end of a path), active ones only unless asked.</summary>
    public static GameObject Find(string nameOrPath, bool includeInactive = false) =>
        EngineHost.Objects.FirstOrDefault(o => (includeInactive || o.activeInHierarchy) && ("/" + Path(o)).EndsWith("/" + nameOrPath));

    static GameObject Active(string nameOrPath) => Find(nameOrPath) ?? throw new ArgumentException("no active object " + nameOrPath);

    public static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>"Object.method": calls the public method on the active object itself or on one of its components.</summary>
    public static void Call(string target, string arg = null)
    {
        int dot = target.LastIndexOf('.');
        var go = Active(target.Substring(0, dot));
        string methodName = target.Substring(dot + 1);
        foreach (var receiver in go.GetComponents<Component>().Prepend<object>(go))
        {
            var method = receiver.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (method == null)
                continue;
            try
            {
                method.Invoke(receiver, arg == null ? null : new[] { Argument(arg, method.GetParameters()[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return;
        }
        throw new ArgumentException("no method " + target);
    }

    static object Argument(string arg, Type type) =>
        typeof(Component).IsAssignableFrom(type) ? Active(arg).GetComponent(type)
        : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);

    /// <summary>A collision of the object with one of that tag, such as a bullet or the player.</summary>
    public static void Hit(string target, string tag) => Active(target).SendMessage("OnCollisionEnter", new Collision(Other(tag)));

    /// <summary>An object of that tag entering the object's trigger.</summary>
    public static void Enter(string target, string tag) => Active(target).SendMessage("OnTriggerEnter", Other(tag).AddComponent<Collider>());

    static GameObject Other(string tag)
    {
        var other = EngineHost.NewPrefab(tag);
        other.tag = tag;
        return other;
    }
}
