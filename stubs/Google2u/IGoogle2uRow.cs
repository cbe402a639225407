// Stand-in for the Google2u plug-in's row interface, which its generated sheet rows implement.
namespace Google2u
{
    public interface IGoogle2uRow
    {
        string GetStringData(string colID);
        string GetStringDataByIndex(int index);
    }
}
