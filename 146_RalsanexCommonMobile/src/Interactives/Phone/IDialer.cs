namespace Ralsanex.Common.Mobile.Interactives.Phone
{
    public interface IDialer
    {
        void Dial(string number);
    }
}
