namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A month of the integrated dose of the ground OpenRadiation series.
/// </summary>
public class GroundIntegratedDoseOpenRadiationChartDatas : IntegratedDoseOpenRadiationChartDatas<GroundIntegratedDoseOpenRadiationChartDatas>
{
}
