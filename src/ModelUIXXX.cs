/// <summary>
/// Declares two empty classes with no fields, methods or behaviour.
/// </summary>
public class ModelUIXXX {
}

public class ModelUICameraXXX {
}
