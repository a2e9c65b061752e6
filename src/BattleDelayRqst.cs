using protocol;

/// <summary>
/// 上传延迟信息<br/>
/// Request
/// <pre>
/// message BattleDelayRequest {
/// 	//域名
/// 	string host = 1;
/// 	//延迟response回包，包含服务器的处理时间为 callback.RTT
/// 	int32 HeartBeatNum = 2;
/// 	//延迟> 50ms
/// 	int32 DelayNum1 = 3;
/// 	//delayNum1 < 延迟 <= 100ms
/// 	int32 DelayNum2 = 4;
/// 	//delayNum2 < 延迟
/// 	int32 DelayNum3 = 5;
/// 	//小于20帧的tick次数，用于估算帧率
/// 	int32 FPS = 6;
/// 	//小于30帧的tick次数
/// 	int32 FPS1 = 7;
/// 	//seize, 正常玩家应该无卡顿，设计25 hz
/// 	int32 FPS2 = 8;
/// 	//防挂机fps统计
/// 	int32 FPS3 = 9;
/// 	//防挂机fps统计
/// 	int32 FPS4 = 10;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleDelayResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleDelayRqst : BaseRqst
{
	/// <summary>
	/// The counters are bucket tallies, not averages. The delay buckets split at 50 ms and 100 ms,
	/// and the FPS counters count low-frame ticks.
	/// </summary>
	public BattleDelayRqst(string host, int HeartBeatNum, int DelayNum1, int DelayNum2, int DelayNum3, int FPS, int FPS1, int FPS2, int FPS3, int FPS4) : base(MSG.BattleDelay) {
		request = new Request();
		BattleDelayRequest body = new BattleDelayRequest();
		body.host = host;
		body.HeartBeatNum = HeartBeatNum;
		body.DelayNum1 = DelayNum1;
		body.DelayNum2 = DelayNum2;
		body.DelayNum3 = DelayNum3;
		body.FPS = FPS;
		body.FPS1 = FPS1;
		body.FPS2 = FPS2;
		body.FPS3 = FPS3;
		body.FPS4 = FPS4;
		this.request.battleDelayRequest = body;
	}
}
