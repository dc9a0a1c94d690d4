namespace dalvitix.utils;

/// <summary>
/// Pairs a display title with a virtual-key code.
/// </summary>
public class EKey
{
  private int value;
  private string title;

  public string Title
  {
    get { return title; }
    set { title = value; }
  }

  public int Value
  {
    get { return this.value; }
    set { this.value = value; }
  }

  public override string ToString()
  {
    return null;
  }
}
