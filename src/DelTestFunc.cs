/// <summary>
/// Callbacks of the IMGUI test panel buttons (TestButton): a number, a number and a value, or the typed text.
/// </summary>
public delegate void DelTestFunc(int n);
public delegate void DelTestParamFunc(int n, float value);
public delegate void DelTestArgFunc(string arg);
