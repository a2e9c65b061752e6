/*
 * Holds the rule text for the introduction popup, keyed by an index that show(int) stores before
 * opening the view. Each entry is an array of color-tagged lines. In every entry except 21, the
 * first line carries a {0} placeholder, which IntroduceTipView fills with the opening level from
 * OpenBaseMap for the same index. getTips and getName both read the current index, so the index
 * has to be set before the view redraws.
 */
using System.Collections.Generic;
using UnityEngine;

public class IntroduceTipProxy : UIProxy<IntroduceTipView>
{
	/// <summary>
	/// Keys line up with OpenBaseMap keys so the view can look up the level and name. Key 21 is
	/// named by getName itself rather than from OpenBaseMap.
	/// </summary>
	private Dictionary<int,string[]> index2Tips;
	public int index;
	public IntroduceTipProxy()
	{
		index2Tips=new Dictionary<int, string[]>();
		index2Tips.Add(1, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级；[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]90秒；[-]",
			"[0070d6]3.玩家进入战斗后，分成4个队伍对抗，每队1人；[-]",
			"[0070d6]4.玩家获得的积分越高，排名越前面[-]",
			"[0070d6]5.击败玩家每次增加100分、吃到道具每次增加5分，击破箱子每次增加2分[-]",
			"[0070d6]6.被击败的玩家积分减半，玩家开始进入3秒的复活时间[-]",
		});
		index2Tips.Add(7, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]4分钟[-]",
			"[0070d6]3.所有玩家分成两队，每队玩家拥有自己的基地[-]",
			"[0070d6]4.蓝色的屋子是我方基地，红色的屋子是对手基地，包子只能从对手基地里运出来[-]",
			"[0070d6]5.走进对手的基地里，就可以把他们的一个包子运出来，这时候移动速度会变慢，不能够放泡泡[-]",
			"[0070d6]6.玩家被泡泡炸到后，会有10秒的复活时间，之后会在我方基地复活[-]",
			"[0070d6]7.当玩家把对手的包子背到自己的家里面，自己的基地就多出了一个包子。游戏时间到了之后，基地里包子最多的一方玩家获得胜利[-]",
		});
		// Keys 3 and 4 hold the same rules text.
		index2Tips.Add(3, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟[-]",
			"[0070d6]3.排位赛分为个人对决和组队对决2种模式；[-]",
			"[0070d6]4.个人对决分成2个队伍对抗，每队1人；组队对决分成2个队伍对抗，每队2人[-]",
			"[0070d6]5.在时间结束前先击败对方的队伍的那方判定为胜利[-]",
			"[0070d6]6.时间到或同时被击败的判断为平局，平局不加段位积分[-]",
		});
		index2Tips.Add(4, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟[-]",
			"[0070d6]3.排位赛分为个人对决和组队对决2种模式；[-]",
			"[0070d6]4.个人对决分成2个队伍对抗，每队1人；组队对决分成2个队伍对抗，每队2人[-]",
			"[0070d6]5.在时间结束前先击败对方的队伍的那方判定为胜利[-]",
			"[0070d6]6.时间到或同时被击败的判断为平局，平局不加段位积分[-]",
		});
		index2Tips.Add(5, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟[-]",
			"[0070d6]3.无限对决分成2个队伍对抗，每队2人[-]",
			"[0070d6]4.在时间结束前，先击败对方队伍玩家总次数达到5次的那方获胜[-]",
			"[0070d6]5.在时间结束后，击败对方玩家总数多的那方获胜[-]",
		});
		index2Tips.Add(6, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟[-]",
			"[0070d6]3.定时炸弹分成2个队伍对抗，每队2人","[0070d6]4.游戏开始后的20秒后，电脑会随机选中一个玩家作为炸弹人[-]",
			"[0070d6]5.拿到炸弹后内5秒内没有转移到其他玩家，炸弹会爆炸，爆炸的范围为5X5[-]",
			"[0070d6]6.碰到其他人后，炸弹会转移到其他玩家身上[-]",
			"[0070d6]7.炸弹爆炸后，电脑会重新选择一个玩家作为炸弹人[-]",
			"[0070d6]8.最后还生存在场上的那支队伍将获得胜利[-]",
		});
		index2Tips.Add(8, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级；[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟；[-]",
			"[0070d6]3.足球赛分成2个队伍对抗，每队2人[-]",
			"[0070d6]4.足球赛是一种特殊玩法，玩家不能放泡泡，也不能做其他动作，只能够按方向键来躲避[-]",
			"[0070d6]5.快速的反应能力是足球模式获胜的关键[-]",
			"[0070d6]6.足球赛中，随着时间的推移，自动丢出的泡泡会越来越多[-]",
			"[0070d6]7.生存人数最多那队将获得比赛的胜利[-]",
		});
		index2Tips.Add(9, new string[] {
			"[0070d6]1.开放等级：[-][e94bbc]{0}级；[-]",
			"[0070d6]2.战斗时长：[-][e94bbc]3分钟；[-]",
			"[0070d6]3.战斗开始随机将其中1人变成僵尸，其他3个人为人类[-]",
			"[0070d6]4.僵尸抓到所有人类或者时间结束后可获得胜利[-]",
			"[0070d6]5.人类需要把地图四个角落的石碑全部炸毁后才可获得胜利[-]",
			"[0070d6]6.石碑有10点血，石碑每被炸到1次损失1点血[-]",
			"[0070d6]7.人类碰到僵尸视为被抓到，被抓到后人类将变为泡泡，但是不会死亡[-]",
			"[0070d6]8.僵尸抓到人类后，将人类举起后，可将人类抓到巢穴里，1分钟内没人救出人类将彻底死亡[-]",
			"[0070d6]9.僵尸在抓捕过程中可使用技能，使用技能后将获得快速移动的能力和全屏视野[-]",
			"[0070d6]10.人类变成泡泡或者被抓到巢穴中可被队友救援，救援被困在巢穴的人类需要3秒的救援时间[-]",
		});
		// The lottery entry has no level placeholder, so formatting leaves its first line as
		// written.
		index2Tips.Add(21, new string[] {
			"[0070d6]1.抽奖可以获得晶石、道具和装饰皮肤；[-]",
			"[0070d6]2.抽奖如果抽到已拥有的装饰皮肤会自动转化成晶石[-]",
			"[0070d6]3.抽奖获得的晶石可以在晶石商店购买道具、旗帜、前景、背景[-]",
			"[0070d6]4.晶石商店的道具每天会有限购次数，每天0点会重置购买次数[-]",
		});
	}

	public string[] getTips()
	{
		// Unknown indices return null, which the view turns into empty text.
		return index2Tips.ContainsKey(index) ? index2Tips[index] : null;
	}

	public string getName()
	{
		string name = string.Empty;
		// Index 21 gets a fixed lottery title. Any other index takes its OpenBaseMap name, or an
		// empty string if the key is absent.
		switch(index)
		{
			case 21:
			name = "抽奖";
			break;
			default:
			name = BaseData.OpenBaseMap.ContainsKey(index) ? BaseData.OpenBaseMap[index].Name : string.Empty;
			break;
		}
		return name;
	}

	public void show(int index)
	{
		// The index is set before show() so the redraw reads the new value.
		this.index=index;
		show();
	}
}
