namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A point of the real-time dose rate graph (DataValue in µSv/h).
/// </summary>
public class DoseRateChartDatas : RealTimeChartDatas<DoseRateChartDatas>
{
}
