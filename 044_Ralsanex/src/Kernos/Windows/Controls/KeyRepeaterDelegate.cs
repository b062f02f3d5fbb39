namespace Ralsanex.Kernos.Windows.Controls
{
    public delegate void KeyRepeaterDelegate();
}
