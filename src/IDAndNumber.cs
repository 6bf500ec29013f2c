/*
 * Mutable pair of an integer id and a value of any type T. GetInstance creates the pair in the
 * caller's null reference field on first use and then returns that same instance.
 */
using UnityEngine;

public class IDAndNumber<T>
{
    private int _id;
    private T _number;

	public IDAndNumber()
	{
		
	}
	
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
    public T Number
    {
        get
        {
            return _number;
        }

        set
        {
            _number = value;
        }
    }

    public static IDAndNumber<T> GetInstance(ref IDAndNumber<T> obj)
    {
        if (obj == null)
        {
            obj = new IDAndNumber<T>();
        }
        return obj;
    }
}
