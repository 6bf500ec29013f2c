/*
 * Attribute carrying an optional name and parameter type; it can be placed on any target and is
 * inherited by overriding members.
 */
using UnityEngine;
using System;

namespace GameSystem
{
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public class GameParameter : Attribute
    {
        private string _name;
        private Type _type;

        /// <summary>
        /// Leaves both Name and ParamType null.
        /// </summary>
        public GameParameter()
            : base()
        {
            ;
        }

        /// <summary>
        /// Sets only the name; ParamType stays null.
        /// </summary>
        public GameParameter(string name)
        {
            Name = name;
        }

        public GameParameter(string name, Type type)
        {
            Name = name;
            ParamType = type;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Type ParamType
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
