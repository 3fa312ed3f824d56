/// <summary>
/// A number kept as its decimal digits. A pooled number keeps them in the buffer that
/// InitFromPool hands it, and a longer value gets a buffer of its own.
/// </summary>
public class BigNumber
{
    public bool bUsePool = false;

    private char[] _digits;
    private int _length;

    public BigNumber(string value)
    {
        SetValue(value);
    }

    public void InitFromPool(char[] buffer)
    {
        System.Array.Copy(_digits, buffer, _length);
        _digits = buffer;
    }

    public void SetValue(string value)
    {
        Reserve(value.Length);
        value.CopyTo(0, _digits, 0, _length);
    }

    public void SetValue(BigNumber value)
    {
        Reserve(value._length);
        System.Array.Copy(value._digits, _digits, _length);
    }

    private void Reserve(int length)
    {
        if (_digits == null || _digits.Length < length)
            _digits = new char[length];
        _length = length;
    }

    public override string ToString()
    {
        return new string(_digits, 0, _length);
    }
}
