/*
 * Holds blur parameters: a processing mode, radius and smoothing shared by every blur, plus
 * feathering and correction strength for FocusBlur, which reports a fixed name.
 */
namespace iUtility
{
  public enum ProcessMode
  {
    PREVIEW_GRAY,
    PREVIEW_COLOR,
    HIGH_QUALITY
  }

  public abstract class Blur
  {
    public ProcessMode mode;

    public double radius;
    public double smooth;

    public abstract string getName();

    protected Blur()
    {
    }
  }

  public class FocusBlur : Blur
  {
    public double edgeFeather;
    public double correctionStrength;

    public override string getName()
    {
      return "FocusBlur";
    }

    public FocusBlur()
    {
    }

  }

}
