namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A month of the integrated dose of the Cosmic On Air series (flights).
/// </summary>
public class FlyIntegratedDoseOpenRadiationChartDatas : IntegratedDoseOpenRadiationChartDatas<FlyIntegratedDoseOpenRadiationChartDatas>
{
}
