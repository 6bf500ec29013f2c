using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// A list widget: the objects its items stand on.
    /// </summary>
    public interface ILst
    {
        List<GameObject> GetPosList();
    }
}
