namespace Agilent.TMFramework.DataAnalysis
{
 // SEE ALSO Agilent.TMFramework.Waveform

 /// <summary>
/// Specifies the Y scale style for an argument <see cref="Waveform"/>.
/// </summary>
public enum ScaleTypes
{
/// <summary>
/// The waveform conform Y data in such a way, that the extreme Y data value fills the vertical display scale.
/// It contracts when new wave is shorter than the old one or border value becomes smaller, and it expands when border value is greater than the old one.
/// </summary>
Wide = 1,


/// <summary>
/// The waveform conform Y data in such a way, that the extreme Y data value is bordered by doubled distance of zero scale to Y data.
/// It contracts when new wave is shorter than the old one or new wave is higher than the old one/2, and it expands when border value is greater than the old one.
/// </summary>
Narrow = 0,


/// <summary>
/// The waveform conform Y data in such a way, that it preserves the vertical display scale. The old waveform will be cut off at the border value.
/// </summary>
Fixed = 2
}
}
