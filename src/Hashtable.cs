/*
 * Exposes a System.Collections.Hashtable through lower-case method names. The inner table is
 * visible to the assembly as js_hashtable, so changes made through it show here too.
 */
using System;
using System.Collections;

/// <summary>
/// Represents key-and-value pairs.
/// </summary>
internal class Hashtable
{
    protected internal Hashtable()
    {
        js_hashtable = new System.Collections.Hashtable();
    }

    protected internal Hashtable(int initialcapacity)
    {
        js_hashtable = new System.Collections.Hashtable(initialcapacity);
    }

    internal virtual void clear()
    {
        js_hashtable.Clear();
    }

    /// <summary>
    /// contains searches values, not keys; containskey checks keys.
    /// </summary>
    internal virtual bool contains(System.Object value)
    {
        return js_hashtable.ContainsValue(value);
    }

    internal virtual bool containskey(System.Object key)
    {
        return js_hashtable.ContainsKey(key);
    }

    internal virtual System.Object get(System.Object key)
    {
        return js_hashtable[key];
    }

    /// <summary>
    /// Returns the key's previous value, or null if it had none, because the indexer returns null
    /// for a missing key; remove works the same way.
    /// </summary>
    internal virtual System.Object put(System.Object key, System.Object value)
    {
        System.Object previous = js_hashtable[key];
        js_hashtable[key] = value;
        return previous;
    }

    protected internal virtual void rehash()
    {
    }

    internal virtual System.Object remove(System.Object key)
    {
        System.Object previous = js_hashtable[key];
        js_hashtable.Remove(key);
        return previous;
    }

    internal virtual int size()
    {
        return js_hashtable.Count;
    }

    internal virtual bool Empty
    {
        get { return false; }
    }

    internal System.Collections.Hashtable js_hashtable = null; // the hashtable the user sees



}
