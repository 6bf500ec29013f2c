/*
 * Mutable pair of an integer id and a name. GetInstance fills a null reference field with a new
 * empty pair on first use and then returns that same instance.
 */
using UnityEngine;

public class IDAndName
{
    private int _id;
    private string _name;

    public int Id
    {
        get
        {
            return _id;
        }

        set
        {
            _id = value;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }

        set
        {
            _name = value;
        }
    }

    public static IDAndName GetInstance(ref IDAndName prop)
    {
        if (prop == null)
        {
            prop = new IDAndName();
        }
        return prop;
    }
}
