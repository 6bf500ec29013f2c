/*
 * An empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;
using System.Xml.Schema;
using System.Xml.Serialization;

public class playerDataTest : MonoBehaviour
{
   
    void Start ()
    {
		
    }
  
    void Update ()
    {
       
    }
  
}
