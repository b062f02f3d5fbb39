/*
 * Holds one file-name part from the template; only an isSelected value of exactly 1 marks it
 * selected.
 */
namespace Ralsanex.Compliance.Common
{
  public class FilenameIdentifier
  {
    public string Name { get; set; }

    public int Level { get; set; }

    public bool IsSelected { get; set; }

    public FilenameIdentifier(string name, int level, int isSelected)
    {
      Name = name;
      Level = level;
      IsSelected = isSelected == 1;
    }
  }
}
