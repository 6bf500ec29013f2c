/*
 * Holds the id, name and editor-window geometry of a game component and copies them to and from a
 * GameComponentAsset. InitWithAsset reads Id, Name and WindowRect from an asset, and MakeAsset
 * writes the same three fields back. ParentId and WindowColor are copied in neither direction.
 * Recycle raises Disposing with this component as the sender.
 */
using UnityEngine;
using System;

namespace GameSystem
{
    public class GameComponent : IObjectPoolMethods
    {
        public const float windowWidth = 200f;
        public const float windowLineHeight = 20f;
        
        private int _id = 0;
        private int _parentId = 0;
        private string _name;
        private Color _windowColor = Color.grey;
        private Rect _windowRect = Rect.zero;
        
        private EventHandler onDisposing;
        
        public event EventHandler Disposing {
            add { onDisposing += value; }
            remove { onDisposing -= value; }
        }
        
        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        public int ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public Rect WindowRect
        {
            get { return _windowRect; }
            set
            {
                if (_windowRect == value) return;
                _windowRect = value;
            }
        }

        public virtual Color WindowColor
        {
            get { return _windowColor; }
            set { _windowColor = value; }
        }
        
        public virtual int NodeLineCount { get { return 3; } }

        public virtual void InitWithAsset(GameComponentAsset asset)
        {
            Id = asset.Id;
            Name = asset.Name;
            WindowRect = asset.WindowRect;
        }
    
        /// <summary>
        /// Fills the caller's asset in place and returns that same instance. The caller therefore
        /// picks the asset type, and an override can call base before writing its own fields.
        /// </summary>
        public virtual GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            asset.Id = Id;
            asset.Name = Name;
            asset.WindowRect = WindowRect;
 
            return asset;
        }

        public virtual void SetupObject(params object[] setupParameters) { }

        public virtual void Recycle()
        {
            // Handlers receive null EventArgs, not EventArgs.Empty, and nothing is raised when no
            // handler is attached.
            if (onDisposing != null) onDisposing(this, null);
        }
    }
}
