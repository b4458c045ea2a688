namespace VeldeLia.Datas.Graphs;

/// <summary>
/// A point of the real-time count rate graph (DataValue in cps).
/// </summary>
public class CountRateChartDatas : RealTimeChartDatas<CountRateChartDatas>
{
}
