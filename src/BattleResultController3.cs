/*
 * Shows the end-of-battle rank panel: the current rank score as digit sprites, a progress bar that
 * animates from the old rank standing to the new one, the rank badge and its stars, and two
 * buttons that close the panel. Start copies the result and pre-battle rank from BattleResultData,
 * then reloadMiddleUi computes the bar fractions, the number of rank steps crossed (percentCeng)
 * and the start state. After that Update calls scrollPercent1 each frame and steps the score
 * label. Each time the bar wraps, scrollPercent1 decrements percentCeng and calls
 * playUpDuanWeiAction, whose coroutine redraws the badge and stars.
 */
using System.Collections.Generic;
using UnityEngine;
using WebSocketSharp;
using System;
using System.Net.Sockets;
using System.IO.Compression;
using System.Collections;
using protocol;
public class BattleResultController3 : MonoBehaviour
{
	public BattleEndResponse battleEndResponse;//战斗结果数据
	private float delayTime = 0;//显示结算面板时间延迟
	//段位进度条相关参数
	private float mPercent1;//最终显示值 大于零则进度条开始显示增减动画，否则无
	private float mPercent2;//当前显示值
	private bool isPercentAdd = true;//进度条动画 增场还是减少 默认增加
	private GameObject Image_down1;
	private GameObject Image_down2;

	private int oldMaxRankId;//战斗前段位ID
	private int oldPaiweiScore;//战斗前段位积分
	private int percentCeng = 0;//段位层级数
	//数字增减动画参数
	private bool startNumScroll = false;//表示开始数字滚动动画
	/// <summary>
	/// Of the three scroll values only scrollNumVal3 is read; it holds the score change shown on
	/// the label while it counts toward addMaxRankScore.
	/// </summary>
	private float scrollNumVal1;
	private float scrollNumVal2;
	private float scrollNumVal3;
	/// <summary>
	/// Set when the old and current rank entries have different Type values, which selects the
	/// action3/action4 effect instead of a single star flash.
	/// </summary>
	private bool ispaiweiUp = false;

	void Start()
	{
		Debug.Log("BattleResultController start");
		battleEndResponse = BattleResultData.Instance.battleEndResponse;
		oldMaxRankId = BattleResultData.Instance.oldMaxRankId;
		oldPaiweiScore = BattleResultData.Instance.oldPaiweiScore;

		UIEventListener.Get(transform.Find("Button1").gameObject).onClick = backBattle1;
		UIEventListener.Get(transform.Find("Button2").gameObject).onClick = backBattle2;

		reloadMiddleUi();
	}
	void Update()
	{
		if (this.gameObject == null) return;

		//段位动态
		if (mPercent1 > 0f || percentCeng > 0 || (mPercent1 == 0f && startNumScroll && battleEndResponse.addMaxRankScore < 0))//循环进度效果
		{
			scrollPercent1();
		}

		if (startNumScroll && Time.frameCount % 5 == 0)//分数数字增减效果
		{
			// The label moves by at least 1 every fifth frame, and otherwise by about a fiftieth
			// of the change, so a change of 30 steps by 1 and ends after 30 ticks.
			float step = Math.Max(Math.Abs(battleEndResponse.addMaxRankScore) / 50, 1);

			if (battleEndResponse.addMaxRankScore > 0)
				scrollNumVal3 = Math.Min(scrollNumVal3 + step, battleEndResponse.addMaxRankScore);
			else
				scrollNumVal3 = Math.Max(scrollNumVal3 - step, battleEndResponse.addMaxRankScore);

			transform.Find("Scrollbar/Text").GetComponent<UILabel>().text = (battleEndResponse.addMaxRankScore > 0 ? "+" : string.Empty) + Math.Floor(scrollNumVal3);
		}

	}
	//刷新界面UI 段位积分等
	public void reloadMiddleUi()
	{
		transform.Find("Sprite_duanwei").gameObject.SetActive(false);

		//积分数字
		int rankScore = Model.userVo.commonArenaUser.MaxRankScore;//当前段位积分

		// Digits are placed in slots Sprite_core1..5 by digit count: 7 uses slot 3; 57 uses slots
		// 3 and 4 ("5", "7"); 345 uses slots 2 to 4; 1234 uses slots 1 to 4. Two- and four-digit
		// scores also move every slot 21 units right. Scores of 10000 or more leave all slots
		// active and unchanged.
		string score = rankScore + string.Empty;
		for (int i = 1; i < 6; i++)
		{
			GameObject go = transform.Find("Sprite_core" + i).gameObject;
			Vector3 pos = go.transform.localPosition;
			bool isActive = true;
			if (rankScore < 10)
			{
				if (i == 3)
				{
					go.GetComponent<UISprite>().spriteName = "battleResult/result3_duanwei"+rankScore;
				}
				else isActive = false;
			}
			else if (rankScore < 100)
			{
				if (i == 3 || i == 4)
				{
					go.GetComponent<UISprite>().spriteName = "battleResult/result3_duanwei"+score.Substring(i - 3, 1);
				}
				else isActive = false;

				go.transform.localPosition = new Vector3(pos.x + 21, pos.y, pos.z);
			}
			else if (rankScore < 1000)
			{
				if (i == 2 || i == 3 || i == 4)
				{
					go.GetComponent<UISprite>().spriteName = "battleResult/result3_duanwei"+score.Substring(i - 2, 1);
				}
				else isActive = false;
			}
			else if (rankScore < 10000)
			{
				if (i < 5)
				{
					go.GetComponent<UISprite>().spriteName ="battleResult/result3_duanwei"+ score.Substring(i - 1, 1);
				}
				if (i == 5) isActive = false;
				go.transform.localPosition = new Vector3(pos.x + 21, pos.y, pos.z);
			}
			go.SetActive(isActive);
		}

		//积分进度动态
		MAxRankBaseVo dq1 = (BaseData.MAxRankBaseMap.ContainsKey((Model.userVo.commonArenaUser.MaxRankId)) ? BaseData.MAxRankBaseMap[Model.userVo.commonArenaUser.MaxRankId] : null);
		MAxRankBaseVo dq2 = (BaseData.MAxRankBaseMap.ContainsKey((Model.userVo.commonArenaUser.MaxRankId + 1)) ? BaseData.MAxRankBaseMap[Model.userVo.commonArenaUser.MaxRankId + 1] : null);
		// Fraction of the way from this rank's threshold to the next one. With thresholds 1000 and
		// 1200 and a score of 1100 this gives 0.5. With no next rank it is 1.
		mPercent1 = (dq2 == null ? 1f : ((float)rankScore - (float)dq1.Num) / ((float)dq2.Num - (float)dq1.Num));

		MAxRankBaseVo old1 = (BaseData.MAxRankBaseMap.ContainsKey((oldMaxRankId)) ? BaseData.MAxRankBaseMap[oldMaxRankId] : null);
		MAxRankBaseVo old2 = (BaseData.MAxRankBaseMap.ContainsKey((oldMaxRankId + 1)) ? BaseData.MAxRankBaseMap[oldMaxRankId+1] : null);
		float mPercent3 = (old2 == null ? 1f : ((float)oldPaiweiScore - (float)old1.Num) / ((float)old2.Num - (float)old1.Num));

		// Number of bar wraps still to play. A move from rank id 5 to 7 gives 2.
		percentCeng = Math.Abs(old1.Id - dq1.Id);
		if (dq1.Type != old1.Type) ispaiweiUp = true;
		bool isEqual = false;
		// Both ranks have no next rank, so the bar stays full and no animation or count starts.
		if (old2 == null && dq2 == null) isEqual = true;

		if (battleEndResponse.addMaxRankScore != 0 && !isEqual)
		{
			startNumScroll = true;
		}
		else mPercent1 = 0;
		// A gain starts the bar from 0. A loss, or no animation, starts it at the old fraction.
		transform.Find("Scrollbar").GetComponent<UIProgressBar>().value = (battleEndResponse.addMaxRankScore > 0 && !isEqual ? 0 : mPercent3);
		// The label shows 0 when it is about to count up or down, otherwise the final change.
		transform.Find("Scrollbar/Text").GetComponent<UILabel>().text = (battleEndResponse.addMaxRankScore > 0 ? "+" : string.Empty) + (!startNumScroll ? battleEndResponse.addMaxRankScore : 0);

		//段位的级别 显示谁的段位。
		transform.Find("Sprite_duanwei").GetComponent<UISprite>().spriteName =string.Format("maxrank_{0}", (percentCeng > 0 ? old1.Type : dq1.Type));
		transform.Find("Sprite_duanwei/Sprite/Label").GetComponent<UILabel>().text = (percentCeng > 0 ? old1.Name : dq1.Name);

		//------------------ 刷新UI------------------
		for (int i = 3; i < 5; i++)
		{
			transform.Find("action" + i).gameObject.SetActive(false);
		}

		int startNum = old1.StarNum;

		reloadResultStart3(startNum);

		StartCoroutine(reloadResult3());
	}
	//重新加载星星级别(没有action动画的星星)
	public void reloadResultStart3(int startNum)
	{
		// startNum -1 hides all four stars. Otherwise the first startNum stars are filled, so 2
		// fills stars 1 and 2 and leaves 3 and 4 empty. Every star's action child is turned off.
		for (int i = 1; i < 5; i++)
		{
			transform.Find("Sprite_star" + i).gameObject.SetActive(true);
			if (startNum == -1)
			{
				transform.Find("Sprite_star" + i).gameObject.SetActive(false);
			}
			else if (i > startNum)
			{
				transform.Find("Sprite_star" + i + "/Sprite").gameObject.SetActive(false);
			}
			else
			{
				transform.Find("Sprite_star" + i + "/Sprite").gameObject.SetActive(true);
			}

			transform.Find("Sprite_star" + i + "/action").gameObject.SetActive(false);
		}
	}
	IEnumerator reloadResult3()
	{
		// The badge appears 0.3 s after the panel is built, and action1/action2 are hidden 0.2 s
		// later.
		yield return new WaitForSeconds(0.3f);
		if (this.gameObject != null) transform.Find("Sprite_duanwei").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		if (this.gameObject != null)
		{
			transform.Find("action1").gameObject.SetActive(false);
			transform.Find("action2").gameObject.SetActive(false);
		}
	}
	//段位上升时 播放动画
	public void playUpDuanWeiAction()
	{
		// Runs on each bar wrap. On the last wrap with a Type change it starts the action3 effect
		// and hides the badge. The coroutine shows the badge again after 1 s.
		if (ispaiweiUp && percentCeng == 0) //播放晋级 这里播放一个震屏动画
		{
			transform.Find("action3").gameObject.SetActive(true);
			transform.Find("Sprite_duanwei").gameObject.SetActive(false);
		}
		StartCoroutine(createUpDuanWeiAction());

		MAxRankBaseVo dq1 = (BaseData.MAxRankBaseMap.ContainsKey((Model.userVo.commonArenaUser.MaxRankId)) ? BaseData.MAxRankBaseMap[Model.userVo.commonArenaUser.MaxRankId] : null);
		// The badge changes to the current rank right away, even while hidden, so it is correct
		// when shown.
		transform.Find("Sprite_duanwei").GetComponent<UISprite>().spriteName =string.Format("maxrank_{0}", dq1.Type); ;
		transform.Find("Sprite_duanwei/Sprite/Label").GetComponent<UILabel>().text = dq1.Name;
	}
	IEnumerator createUpDuanWeiAction()
	{
		if (this.gameObject != null)
		{
			MAxRankBaseVo dq1 = (BaseData.MAxRankBaseMap.ContainsKey((Model.userVo.commonArenaUser.MaxRankId)) ? BaseData.MAxRankBaseMap[Model.userVo.commonArenaUser.MaxRankId] : null);
			// Stars the current rank will have once the remaining wraps have played. With StarNum
			// 3 and one wrap left this gives 2.
			int startNum = dq1.StarNum - percentCeng;

			if (battleEndResponse.addMaxRankScore > 0) //晋升 如果最终段位大于匹配段位，i的值一开始为percentCeng
			{
				if (ispaiweiUp && percentCeng == 0) //播放晋级 这里播放一个震屏动画
				{

					yield return new WaitForSeconds(1);
					transform.Find("Sprite_duanwei").gameObject.SetActive(true);
					transform.Find("action3").gameObject.SetActive(false);

					yield return new WaitForSeconds(0.3f);

					transform.Find("action4").gameObject.SetActive(true);

					yield return new WaitForSeconds(0.2f);

					transform.Find("action4").gameObject.SetActive(false);

					reloadResultStart3(startNum);

					BattleUIController.Instance.playAudio(4, false);//播放段位晋级音效
				}
				else  //开启匹配结束瞬间动画
				{
					// On a gain the star at startNum is the one just earned, so it flashes for 0.5
					// s before the stars are redrawn.
					if (startNum > 0)
					{
						transform.Find("Sprite_star" + startNum + "/action").gameObject.SetActive(true);
						yield return new WaitForSeconds(0.5f);
						transform.Find("Sprite_star" + startNum + "/action").gameObject.SetActive(false);
					}
					reloadResultStart3(startNum);

					transform.Find("action4").gameObject.SetActive(true);
					yield return new WaitForSeconds(0.2f);
					transform.Find("action4").gameObject.SetActive(false);
				}
			}
			else //降级
			{
				if (ispaiweiUp && percentCeng == 0) //降级霸虹
				{
					yield return new WaitForSeconds(1);
					transform.Find("Sprite_duanwei").gameObject.SetActive(true);
					transform.Find("action3").gameObject.SetActive(false);

					yield return new WaitForSeconds(0.3f);

					transform.Find("action4").gameObject.SetActive(true);

					yield return new WaitForSeconds(0.2f);

					transform.Find("action4").gameObject.SetActive(false);

					reloadResultStart3(startNum);
				}
				else  //开启匹配结束瞬间动画
				{
					// On a loss the star being lost is startNum + 1. With startNum 2, star 3
					// flashes before the redraw leaves two filled.
					if ((startNum + 1) > 0)
					{
						transform.Find("Sprite_star" + (startNum + 1) + "/action").gameObject.SetActive(true);
						yield return new WaitForSeconds(0.5f);
						transform.Find("Sprite_star" + (startNum + 1) + "/action").gameObject.SetActive(false);
					}

					reloadResultStart3(startNum);

					transform.Find("action4").gameObject.SetActive(true);
					yield return new WaitForSeconds(0.2f);
					transform.Find("action4").gameObject.SetActive(false);
				}
			}
		}
	}
	//滚动段位进度条
	public void scrollPercent1()
	{
		GameObject go = transform.Find("Scrollbar").gameObject;
		if (go == null) return;
		if (battleEndResponse.addMaxRankScore < 0) //降
		{
			float oldValue = go.GetComponent<UIProgressBar>().value;
			// The bar moves 0.01 per frame, so a full sweep takes about 100 frames.
			go.GetComponent<UIProgressBar>().value -= 0.01f;

			// Passing the bottom with wraps left restarts the bar at full for the next rank down.
			// It also triggers the badge and star update and starts sound 3.
			if (percentCeng > 0 && go.GetComponent<UIProgressBar>().value <= 0)
			{
				go.GetComponent<UIProgressBar>().value = 1;
				percentCeng--;

				playUpDuanWeiAction();

				//播放降级霸虹音效
				BattleUIController.Instance.playAudio(3, true);

			}
			// The bar stops only after the last crossing. Checking oldValue makes it stop in the
			// frame it passes the target rather than stopping at once when it starts below the
			// target. Setting mPercent1 below 0 ends the animation in Update.
			if (percentCeng == 0 && go.GetComponent<UIProgressBar>().value <= mPercent1 && oldValue > mPercent1)
			{
				go.GetComponent<UIProgressBar>().value = mPercent1;
				mPercent1 = -1;

				BattleUIController.Instance.stopAudio();

			}
		}
		else //升
		{
			float oldValue = go.GetComponent<UIProgressBar>().value;
			go.GetComponent<UIProgressBar>().value += 0.01f;

			// Passing the top with wraps left restarts the bar at 0 for the next rank up. It
			// triggers the same update and starts sound 3.
			if (percentCeng > 0 && go.GetComponent<UIProgressBar>().value >= 1)
			{
				go.GetComponent<UIProgressBar>().value = 0;
				percentCeng--;

				playUpDuanWeiAction();

				//播放降级霸虹音效
				BattleUIController.Instance.playAudio(3, true);

			}

			// The oldValue check stops the rise only in the frame the bar crosses the target.
			// Setting mPercent1 to 0 ends the loop in Update, because the falling-only third case
			// there does not apply.
			if (percentCeng == 0 && go.GetComponent<UIProgressBar>().value >= mPercent1 && oldValue < mPercent1)
			{
				go.GetComponent<UIProgressBar>().value = mPercent1;
				mPercent1 = 0;

				BattleUIController.Instance.stopAudio();

			}
		}
	}
	//------------------点击操作------------------

	//销毁
	public void destory()
	{
		// Unity destroys the object at the end of the frame, so the cancelMain call that follows
		// still runs.
		Destroy(this.gameObject);
	}
	public void backBattle1(GameObject go)
	{
		Debug.Log("backBattle1");
		destory();
		// Each button sends its own value, 1 or 2, to BattleResultData.cancelMain after closing
		// the panel.
		BattleResultData.Instance.cancelMain(1);
	}

	public void backBattle2(GameObject go)
	{
		Debug.Log("backBattle2");
		destory();
		BattleResultData.Instance.cancelMain(2);
	}
}
