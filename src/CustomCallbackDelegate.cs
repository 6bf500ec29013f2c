public delegate void CustomCallbackDelegate ();
