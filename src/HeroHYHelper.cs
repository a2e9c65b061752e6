/*
 * Drives up to three pooled trailing copies of a hero that lag behind it while it moves and slide
 * back into it once it stops. Either a HeroController or a HeroHYController supplies position,
 * facing, speed and frame count, and the getMy*, getSpeed, getCurFrame and getisTrue wrappers read
 * whichever one was given. setHYid, directly or through init, must run first: it fetches or reuses
 * the pooled objects and caches their child renderers, and createSpine may then swap the sprite
 * for a Spine skeleton. Facing changes arrive through setHuanYingSpirte, and mUpdate, called each
 * frame, moves every copy using the shared per-copy facing list and the start and stop frame
 * counters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine.Unity;

public class HeroHYHelper
{
	public HeroController owner;
	public HeroHYController owner2;

	private bool startPlayHY;
	/// <summary>
	/// Frame at which the current stop began; it is zeroed while moving, so mUpdate can tell the
	/// first stopped frame from the later ones.
	/// </summary>
	private int endMoveFrame;
	/// <summary>
	/// True while the copies are sliding back into the hero after a stop; it is cleared once the
	/// last copy, index maxHuanYingNum-1, has arrived.
	/// </summary>
	private bool isHyEnd;
	/// <summary>
	/// Facing recorded by setHuanYingSpirte. A copy whose own facing differs from it is still
	/// travelling toward lastMovePos, the turn point.
	/// </summary>
	private int lastMoveFace;
	private Vector2 lastMovePos;
	/// <summary>
	/// Set by createSpine once a skeleton asset loads; from then on, positioning, sorting and
	/// animation go to skeletonPrefabList instead of the heroAction sprite.
	/// </summary>
	private bool useSpine;

	/// <summary>
	/// Root trail object per copy index 0..maxHuanYingNum-1; index 0 follows the hero most closely.
	/// </summary>
	public Dictionary<int, GameObject> herohyObjList = new Dictionary<int, GameObject> ();

	////////////////////////////
	/// 普通攻击
	private Dictionary<int, GameObject> heroActionObjList = new Dictionary<int, GameObject> ();
	private Dictionary<int, GameObject> skeletonPrefabList = new Dictionary<int, GameObject> ();
	private Dictionary<int, SkeletonAnimation> skeletonAnimationList = new Dictionary<int, SkeletonAnimation> ();
	private Dictionary<int, SpriteRenderer> heroSpriteObjList = new Dictionary<int, SpriteRenderer> ();
	private Dictionary<int, Animator> heroAnimatorObjList = new Dictionary<int, Animator> ();

	////////////////////////////
	/// 宠物
	private Dictionary<int, GameObject> petActionObjList = new Dictionary<int, GameObject> ();
	private Dictionary<int, SpriteRenderer> petSpriteObjList = new Dictionary<int, SpriteRenderer> ();
	private Dictionary<int, Animator> petAnimatorObjList = new Dictionary<int, Animator> ();

	private Dictionary<int, GameObject> petActionObjList2 = new Dictionary<int, GameObject> ();
	private Dictionary<int, SpriteRenderer> petSpriteObjList2 = new Dictionary<int, SpriteRenderer> ();

	////////////////////////////
	/// 炸弹
	private Dictionary<int, GameObject> bombActionObjList = new Dictionary<int, GameObject> ();
	private Dictionary<int, SpriteRenderer> bombSpriteObjList = new Dictionary<int, SpriteRenderer> ();

	/// <summary>
	/// Number of copies every loop walks; each per-index dictionary below is expected to hold this
	/// many keys.
	/// </summary>
	private int maxHuanYingNum = 3;
	/// <summary>
	/// Master switch; nearly every public method returns at once when it is false. setHYid clears
	/// it for unknown ids, and closeHYState clears it as well.
	/// </summary>
	public bool isOpenHuanYing=true;

	////////////////////////////
	/// 计算数作
	private int startMoveFrame = 10;

	private Dictionary<int, int> lastMoveFaceList = new Dictionary<int, int> ();
	/// <summary>
	/// Per-copy facing: 1/-1 is horizontal and 2/-2 is vertical, with the sign giving direction; 0
	/// means idle or hidden.
	/// </summary>
	private Dictionary<int, int> nowMoveFaceList = new Dictionary<int, int> ();
	private Dictionary<int, Vector2> lastMovePosList = new Dictionary<int, Vector2> ();

	/// <summary>
	/// Count of consecutive frames for which getisTrue reported the hero stopped. It starts high,
	/// so the helper begins in the stopped state.
	/// </summary>
	private int stopMoveFrame = 100;

	/// <summary>
	/// Anchor for copy 0, re-read from the hero after copy 0 is placed, so copy 0 sits one frame
	/// behind the hero.
	/// </summary>
	private Vector3 heroLastPos = new Vector3 (0, 0, 0);

	public bool isShow=true;

	/// <summary>
	/// 1 or 2, chosen by setHYid; 2 gives fainter copies and a wider gap, 0.25 instead of 0.12.
	/// </summary>
	private int mStep = 1;
	private float scaleXX = 0.9f;

	/// <summary>
	/// Only one owner is expected. When owner is null every wrapper falls through to owner2, so at
	/// least one must be non-null.
	/// </summary>
	public HeroHYHelper (HeroController _owner=null,HeroHYController _owner2=null)
	{
		owner = _owner;
		owner2 = _owner2;
	}

	/// <summary>
	/// Ids 28, 29 and 30 select step 1 or 2, and any other id switches the effect off entirely.
	/// </summary>
	public void setHYid(int id){
		if (id == 28) { //一段
			mStep = 1;
		} else if (id == 29 || id == 30) { //二段
			mStep = 2;
		} else { //三段
			isOpenHuanYing=false;
		}

		if (!isOpenHuanYing) {
			return;
		}

	    Vector2 heroPos = getMyPos ();

		if (mStep == 2) {
			scaleXX=0.6f;
		}

		// Existing pooled objects are reused: only renderer references and alpha are refreshed,
		// and position and facing are initialised just for newly created copies.
		for (int i = 0; i < maxHuanYingNum; i++) {
			bool isCreate = false;
			if (!herohyObjList.ContainsKey (i)) {
				isCreate = true;
				herohyObjList [i] = PoolManager.Instance.GetObj ("hero_hy", "prefabs", null);
				herohyObjList [i].name = "hero_hy" + i;
				herohyObjList [i].transform.position = new Vector2(0f,0f);
			}
			// Alpha falls by 0.35 per copy with a floor of 0.1, e.g. step 1 gives 0.9, 0.55, 0.2
			// and step 2 gives 0.6, 0.25, 0.1.
			float newScaleXX = Math.Max(scaleXX - i * 0.35f,0.1f);
			heroActionObjList [i] = herohyObjList [i].transform.Find ("heroAction").gameObject;
			heroSpriteObjList [i] = heroActionObjList [i].GetComponent<SpriteRenderer> ();
			heroAnimatorObjList [i] = heroActionObjList [i].GetComponent<Animator> ();
			heroSpriteObjList[i].color=new Color(1.0f,1.0f,1.0f,newScaleXX);

			petActionObjList [i] = herohyObjList [i].transform.Find ("petAction").gameObject;
			petSpriteObjList [i] = petActionObjList [i].GetComponent<SpriteRenderer> ();
			petAnimatorObjList [i] = petActionObjList [i].GetComponent<Animator> ();
			petSpriteObjList[i].color=new Color(1.0f,1.0f,1.0f,newScaleXX);

			petActionObjList2 [i] = herohyObjList [i].transform.Find ("petAction2").gameObject;
			petSpriteObjList2 [i] = petActionObjList2 [i].GetComponent<SpriteRenderer> ();
			petSpriteObjList2[i].color=new Color(1.0f,1.0f,1.0f,newScaleXX);

			bombActionObjList [i] = herohyObjList [i].transform.Find ("bombSprite").gameObject;
			bombSpriteObjList [i] = bombActionObjList [i].GetComponent<SpriteRenderer> ();
			bombSpriteObjList[i].color=new Color(1.0f,1.0f,1.0f,newScaleXX);

			// New copies start hidden with their optional children off; mUpdate or setHYShow turns
			// them on later.
			if (isCreate) {
				petActionObjList [i].SetActive (false);
				petActionObjList2 [i].SetActive (false);
				herohyObjList [i].SetActive (false);
				bombActionObjList [i].SetActive (false);

				herohyObjList [i].transform.localPosition = new Vector2 (heroPos.x , heroPos.y);
				lastMoveFaceList [i] = 0;
				nowMoveFaceList [i] = 0;
				lastMovePosList [i] = Vector2.zero;
			}
		}
	}
		
	/// <summary>
	/// Builds one skeleton per copy under its trail root. If the asset lookup returns null, the
	/// method returns without touching useSpine or any skeleton.
	/// </summary>
	public void createSpine(int id1,int id2) 
	{	
		if (!isOpenHuanYing) {
			return;
		}

		for (int i = 0; i < maxHuanYingNum; i++) {
			string skeleton_name ="skeleton_role"+id1+"_"+id2;
			GameObject _assetObj = View.ui.getSpineAsset (skeleton_name, "role");
			if (_assetObj == null) {
				return;
			}
			useSpine = true;

			GameObject _Prefab;
			if (owner != null) {
				_Prefab = owner.createSprine2 (_assetObj);
			} else {
				_Prefab = owner2.createSprine2(_assetObj);
			}

			_Prefab.transform.parent = herohyObjList [i].transform;
			_Prefab.name = skeleton_name;
			skeletonAnimationList [i] = _Prefab.GetComponent<SkeletonAnimation> ();
			skeletonPrefabList [i] = _Prefab;
			skeletonPrefabList [i].transform.localPosition = new Vector2 (0, -0.2f);
			skeletonPrefabList [i].transform.localScale = new Vector2 (1, 1);

			skeletonAnimationList [i].skeleton.SetToSetupPose();
			skeletonAnimationList [i].state.ClearTracks();
			// Starts every skeleton on the looping animation stored under key 2 of
			// Constant.RoleSpineToName.
			skeletonAnimationList [i].state.SetAnimation(0, Constant.RoleSpineToName[2], true);

			herohyObjList [i].gameObject.SetActive (false);
			// The skeleton takes the same alpha falloff as the sprites in setHYid, and the sprite
			// child is hidden so only the skeleton renders.
			float newScaleXX = Math.Max(scaleXX - i * 0.35f,0.1f);
			skeletonAnimationList [i].skeleton.A = newScaleXX;
			heroActionObjList[i].SetActive(false);
		}
    
	}

	public void init(int id){
		setHYid (id);
	}

	/// <summary>
	/// A nonzero nowDirection, the current movement direction, wins over faceDir for a
	/// HeroController; owner2 always reports faceDir.
	/// </summary>
	public int getMyFace(){
		if (owner != null) {
			if (owner.nowDirection == 0) {
				return owner.faceDir;
			} else {
				return owner.nowDirection;
			}
		} else {
			return owner2.faceDir; 
		}
	}

	public Vector2 getMyPos(){
		if (owner != null) {
			return owner.MBody.Pos;
		} else {
			return owner2.transform.position;
		}
	}

	public float getSpeed(){
		if (owner != null) {
			return owner.getSpeed();
		} else {
			return owner2.getSpeed();
		}
	}

	/// <summary>
	/// Returns true when the source counts as stopped. For owner this means not moving, or moving
	/// while either moveSameTimes counter has reached 5; owner2 counts as stopped when its
	/// nowDirection is 0.
	/// </summary>
	public bool getisTrue(){
		if (owner != null) {
			return !(owner.isMoving () && owner._heroHelper1.moveSameTimes < 5 && owner._heroHelper1.moveSameTimes3 < 5);
		} else {
			if (owner2.nowDirection == 0) {
				return true;
			}
			return false;
		}
	}

	public int getCurFrame(){
		if (owner != null) {
			return AppDelegate.curFrame;
		} else {
			return owner2.getcurFrame ();
		}
	}

	/// <summary>
	/// Toggles the trail roots and re-mirrors the hero's pet and bomb visibility; isShow also gates
	/// whether mUpdate may re-activate copies later.
	/// </summary>
	public void setHYShow(bool _bool){
		if (!isOpenHuanYing) {
			return;
		}
		for (int i = 0; i < maxHuanYingNum; i++) {
			herohyObjList [i].SetActive (_bool);
			reloadObjActive (i);
		}
		isShow = _bool;
	}
	public void setHYScale(float scale){
		if (!isOpenHuanYing) {
			return;
		}
		for (int i = 0; i < maxHuanYingNum; i++) {
			herohyObjList [i].transform.localScale = new Vector2 (scale, scale);
		}
	}

	/// <summary>
	/// Snaps every existing trail root onto the hero; the ContainsKey check lets this run before
	/// all copies exist.
	/// </summary>
	public void setReloadHYPos(){
		if (!isOpenHuanYing) {
			return;
		}

		Vector2 heroPos = getMyPos ();
		for (int i = 0; i < maxHuanYingNum; i++) {
			if (herohyObjList != null && herohyObjList.ContainsKey (i)) {
				herohyObjList [i].transform.localPosition = new Vector2 (heroPos.x , heroPos.y);
			}
		}
	}

	/// <summary>
	/// Moves the inner visual, not the root, in the root's local space; the Spine child is shifted
	/// down 0.7.
	/// </summary>
	public void setHYPos(){
		if (!isOpenHuanYing) {
			return;
		}

		Vector2 heroPos = getMyPos ();
		for (int i = 0; i < maxHuanYingNum; i++) {
			if (useSpine) {
				skeletonPrefabList [i].transform.localPosition = new Vector2 (heroPos.x, heroPos.y - 0.7f);
			} else {
				heroActionObjList [i].transform.localPosition = new Vector2 (heroPos.x, heroPos.y);
			}
		}
	}

	public void setHYHeroPos(float nx,float ny){
		if (!isOpenHuanYing) {
			return;
		}
		for (int i = 0; i < maxHuanYingNum; i++) {
			if (useSpine) {
				skeletonPrefabList [i].transform.localPosition = new Vector2 (nx, ny-0.7f);
			} else {
				heroActionObjList [i].transform.localPosition = new Vector2 (nx, ny);
			}
			if (owner != null) {
				reloadObjActive (i);
			}
		}
	}

	/// <summary>
	/// Copies the active state of the owner's pet canvas, second pet and bomb image onto each copy;
	/// it does nothing for an owner2 source.
	/// </summary>
	public void reloadObjActive(int i){
		if (owner == null) {
			return;
		}
		bool tf1 = owner._heroPetHelper.canvasPetObj.active;
		bool tf2 = owner._heroPetHelper.petAction2Obj.active;
		bool tf3 = owner._modelBombHelper.bombImage.active;
		petActionObjList [i].SetActive (tf1);
		petActionObjList2 [i].SetActive (tf2);
		bombActionObjList [i].SetActive (tf3);
	}

	public void setHYPetPos2(Vector2 pos,Vector2 scale){
		if (!isOpenHuanYing) {
			return;
		} 
		for (int i = 0; i < maxHuanYingNum; i++) {
			petActionObjList2 [i].transform.localPosition = new Vector2 (pos.x, pos.y);
			petActionObjList2 [i].transform.localScale = new Vector2 (scale.x, scale.y);
		}
	}

	public void setHYPetShow2(bool _bool){
		if (!isOpenHuanYing) {
			return;
		} 
		for (int i = 0; i < maxHuanYingNum; i++) {
			petActionObjList2 [i].SetActive (_bool);
		}
	}

	/// <summary>
	/// Places copies beneath the given order, further copies deeper: with sort 10, copy 0 draws its
	/// body at 8 and bomb at 9, and copy 1 at 7 and 8.
	/// </summary>
	public void setHuanYingSorting(int sort){
		if (!isOpenHuanYing) {
			return;
		} 
		for (int i = 0; i < maxHuanYingNum; i++) {
			if (useSpine) {
				skeletonPrefabList [i].GetComponent<MeshRenderer> ().sortingOrder = sort - 1-i-1;
			} else {
				heroSpriteObjList [i].sortingOrder = sort - 1-i-1;
			}
			bombSpriteObjList [i].sortingOrder = sort - 1-i;
		}
	}

	public void setHuanYingPetSorting(int sort){
		if (!isOpenHuanYing) {
			return;
		} 
		for (int i = 0; i < maxHuanYingNum; i++) {
			petSpriteObjList [i].sortingOrder = sort-1-i-1;
			petSpriteObjList2 [i].sortingOrder = sort-1-i-1;
		}
	}

	/// <summary>
	/// clearHYState runs first because it returns early once isOpenHuanYing is false.
	/// </summary>
	public void closeHYState(){
		clearHYState ();
		isOpenHuanYing = false;
	}

	/// <summary>
	/// Hides every copy, clears facings and resets startMoveFrame, so the next move restarts the
	/// staggered reveal.
	/// </summary>
	public void clearHYState(){
		if (!isOpenHuanYing) {
			return;
		} 
		for (int i = 0; i < maxHuanYingNum; i++) {
			herohyObjList [i].SetActive (false);
			nowMoveFaceList [i] = 0;
		}
		setReloadHYPos ();
		startMoveFrame = 0;
		isHyEnd=false;
	}

	/// <summary>
	/// A face of 0 means no direction, so nothing changes. Only the Spine path uses key; the sprite
	/// path uses the given controller.
	/// </summary>
	public void setHuanYingSpirte(RuntimeAnimatorController _runtimeAnimatorController, int key=0)
	{
		int face = getMyFace ();
		if (!isOpenHuanYing || face == 0) {
			return;
		} else if (owner != null && !owner.alive) {
			return;
		} 

		for(int i=0;i<maxHuanYingNum;i++){
			
			if (useSpine && Constant.RoleSpineToName.ContainsKey (key)) { // 使用spine动画
				string action_name = Constant.RoleSpineToName[key];
				if (action_name != string.Empty) {
					skeletonAnimationList [i].skeleton.SetToSetupPose ();
					skeletonAnimationList [i].state.ClearTracks ();
					skeletonAnimationList [i].state.SetAnimation (0, action_name, true);
				}
			} else {
				heroAnimatorObjList [i].runtimeAnimatorController = _runtimeAnimatorController;
			}

			if (face == 1) {
				if (useSpine) {
					skeletonAnimationList [i].skeleton.FlipX = true;
				} else {
					heroSpriteObjList [i].flipX = true;
				}
			} else {
				if (useSpine) {
					skeletonAnimationList [i].skeleton.FlipX = false;
				} else {
					heroSpriteObjList [i].flipX = false;
				}
			}

			// Copies of a HeroController source are hidden on each animation change; mUpdate
			// re-shows them once they are due again.
			if (owner != null) {
				herohyObjList [i].SetActive (false);
			}
			// A full reversal, e.g. facing 1 after -1, restarts the move timer and cancels any
			// pending slide-in.
			if (-nowMoveFaceList [i] == face) {
				startMoveFrame = 0;
				isHyEnd=false;
			}
			// Idle or reversed copies take the new facing at once. Copies turned by 90 degrees
			// keep their old facing, so mUpdate walks them to lastMovePos before they adopt the
			// new one.
			if (nowMoveFaceList [i] == 0 || -nowMoveFaceList [i] == face) {
				nowMoveFaceList [i] = face;
			}
			reloadObjActive (i);
		}
		lastMoveFace = face;
		// The hero's position at the turn; copies still on the old facing stop here.
		lastMovePos = getMyPos();
	}
		
	public void setHuanYingSpirtePet(RuntimeAnimatorController _runtimeAnimatorController){
		if (!isOpenHuanYing || getMyFace() == 0) {
			return;
		}
		for(int i=0;i<maxHuanYingNum;i++){
			if (getMyFace() == 1) {
				petSpriteObjList [i].flipX = true;
			} else {
				petSpriteObjList [i].flipX = false;
			}
			petAnimatorObjList [i].runtimeAnimatorController = _runtimeAnimatorController;
		}
	}

	/// <summary>
	/// These bomb methods read owner.alive, so they assume a HeroController source.
	/// </summary>
	public void setBombSpitePos(Vector3 pos){
		if (!isOpenHuanYing || !owner.alive) {
			return;
		} 
		for(int i=0;i<maxHuanYingNum;i++){
			bombActionObjList [i].transform.localPosition = pos;
		}
	}

	public void setBombSprite(string path){
		if (!isOpenHuanYing || !owner.alive) {
			return;
		} 
		for(int i=0;i<maxHuanYingNum;i++){
			if (getMyFace() == 1) {
				bombSpriteObjList [i].flipX = true;
			} else {
				bombSpriteObjList [i].flipX = false;
			}
			bombSpriteObjList [i].sprite = View.ui.getMapSpriteAsset (path, "map");
		}
	}

	public void setBombSpriteShow(bool _bool){
		if (!isOpenHuanYing || !owner.alive) {
			return;
		} 
		for(int i=0;i<maxHuanYingNum;i++){
			bombActionObjList [i].SetActive (_bool);
		}
	}

	/// <summary>
	/// Per-frame driver. It skips work for a dead owner or once a battle has a nonzero result, then
	/// either trails the copies or pulls them back, depending on the stop counter.
	/// </summary>
	public void mUpdate(float _deltatime){
		if (!isOpenHuanYing) {
			return;
		} 
		if (owner != null && !owner.alive) {
			return;
		}
		if (Constant.isBattleing () &&  BattleResultData.Instance.battleResultInt != 0) {
			return;
		}
		// Hidden copies are parked on the hero, so they appear from the hero's position when
		// revealed.
		for (int i = maxHuanYingNum-1; i >= 0; i--) {
			if (!herohyObjList [i].active) {
				herohyObjList [i].transform.localPosition = new Vector2 (getMyPos().x, getMyPos().y);
			}
		}

		if (getisTrue ()) {
			stopMoveFrame=stopMoveFrame+1;
		} else {
			stopMoveFrame = 0;
		}
		// Converts speed to a per-frame step assuming 60 frames a second, e.g. speed 3 gives 0.05
		// units per frame.
		float movePerHeroSpeed = getSpeed () / 60f;
		float movePerOffSpeed = mStep==2?0.25f:0.12f;
		// Fewer than 5 consecutive stopped frames still counts as moving, which absorbs brief
		// pauses.
		if (stopMoveFrame < 5) {
			endMoveFrame = 0;
			if (startMoveFrame == 0) {
				startMoveFrame = getCurFrame ();
				heroLastPos = getMyPos ();
			}
			int step = 1;
			if (getCurFrame () >= startMoveFrame + step) {
				// Iterating from the last copy down means copy i reads copy i-1's position from
				// the previous frame, which adds one frame of lag per copy. With startMoveFrame
				// 100, copies 0, 1 and 2 begin updating at frames 101, 102 and 103.
				for (int i = maxHuanYingNum - 1; i >= 0; i--) {
                    if (getCurFrame() >= startMoveFrame + (step + i * step))
                    {
                        // This copy is still on its pre-turn facing: it advances along that axis
                        // at hero speed until it passes the turn point, then snaps there and takes
                        // the current facing.
                        if (nowMoveFaceList[i] != lastMoveFace)
                        { // head不动处理
                            Vector2 lastMoveV2 = (Vector2)herohyObjList[i].transform.localPosition;
                            if (nowMoveFaceList[i] == 1 || nowMoveFaceList[i] == -1)
                            {
                                herohyObjList[i].transform.localPosition = new Vector2(lastMoveV2.x + nowMoveFaceList[i] * movePerHeroSpeed, lastMoveV2.y);

                                if (nowMoveFaceList[i] == 1 && herohyObjList[i].transform.localPosition.x > lastMovePos.x ||
                                    nowMoveFaceList[i] == -1 && herohyObjList[i].transform.localPosition.x < lastMovePos.x
                                    )
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(lastMovePos.x, lastMovePos.y);
                                    nowMoveFaceList[i] = lastMoveFace;
                                }
                            }
                            else
                            {
                                herohyObjList[i].transform.localPosition = new Vector2(lastMoveV2.x, lastMoveV2.y + nowMoveFaceList[i] * movePerHeroSpeed);

                                if (nowMoveFaceList[i] == 2 && herohyObjList[i].transform.localPosition.y > lastMovePos.y ||
                                    nowMoveFaceList[i] == -2 && herohyObjList[i].transform.localPosition.y < lastMovePos.y
                                    )
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(lastMovePos.x, lastMovePos.y);
                                    nowMoveFaceList[i] = lastMoveFace;
                                }
                            }
                        }
                        else
                        {

                            // Copy 0 sits one offset behind heroLastPos, opposite the facing. For
                            // vertical facings, (face / 2) gives ±1 by integer division.
                            if (i == 0)
                            {
                                if (nowMoveFaceList[i] == 1 || nowMoveFaceList[i] == -1)
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(heroLastPos.x - nowMoveFaceList[i] * movePerOffSpeed, heroLastPos.y);
                                }
                                else if (nowMoveFaceList[i] == 2 && 
                                    herohyObjList[i].transform.localPosition.y > heroLastPos.y - (nowMoveFaceList[i] / 2) * movePerOffSpeed) {
                                    herohyObjList[i].transform.localPosition = new Vector2(heroLastPos.x, herohyObjList[i].transform.localPosition.y);
                                }
                                else if (nowMoveFaceList[i] == -2 &&
                                    herohyObjList[i].transform.localPosition.y < heroLastPos.y - (nowMoveFaceList[i] / 2) * movePerOffSpeed)
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(heroLastPos.x, herohyObjList[i].transform.localPosition.y);
                                }
                                else
                                {

                                    herohyObjList[i].transform.localPosition = new Vector2(heroLastPos.x, heroLastPos.y - (nowMoveFaceList[i] / 2) * movePerOffSpeed);
                                }
                                heroLastPos = getMyPos();
                            }
                            else
                            {
                                // Later copies keep one offset behind their predecessor instead of
                                // the hero.
                                Vector2 herohyObj1 = herohyObjList[i - 1].transform.localPosition;
                                if (nowMoveFaceList[i] == 1 || nowMoveFaceList[i] == -1)
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(herohyObj1.x - nowMoveFaceList[i] * movePerOffSpeed, herohyObj1.y);
                                }
                                else
                                {
                                    herohyObjList[i].transform.localPosition = new Vector2(herohyObj1.x, herohyObj1.y - (nowMoveFaceList[i] / 2) * movePerOffSpeed);
                                }
                            }
                        }
                        if (isShow&&!herohyObjList [i].active) {
							herohyObjList [i].SetActive (true); 
						}
					}
				}
			}
		} else {
			startMoveFrame = 0;
			// First stopped frame: record it and begin the slide-in once; endMoveFrame stays set
			// until movement resumes.
			if (endMoveFrame == 0) {
				isHyEnd = true;
				endMoveFrame = getCurFrame ();
			}
			if (isHyEnd){
				int tempFace = getMyFace ();
				// Copies close in at a fixed 0.2 units per frame along the hero's facing,
				// independent of hero speed.
				float tempMove = 0.2f;
				Vector2 heroMyPos = getMyPos ();
				for (int i = maxHuanYingNum - 1; i >= 0; i--) {
					Vector2 herohyObj1 = herohyObjList [i].transform.localPosition;

					if (tempFace == 1 || tempFace == -1) {
						herohyObjList [i].transform.localPosition = new Vector2 (herohyObj1.x + tempFace * tempMove, heroMyPos.y);
					} else {
						herohyObjList [i].transform.localPosition = new Vector2 (heroMyPos.x, herohyObj1 .y+ (tempFace / 2) * tempMove);
					}
					herohyObj1 = herohyObjList [i].transform.localPosition;
					// A copy that reaches or overshoots the hero on the facing axis is snapped
					// onto it, hidden and reset to idle.
					if ((tempFace == 1 && herohyObj1.x >= heroMyPos.x) ||
						(tempFace == -1 && herohyObj1.x <= heroMyPos.x) ||
						(tempFace == 2 && herohyObj1.y >= heroMyPos.y) ||
						(tempFace == -2 && herohyObj1.y <= heroMyPos.y)
					) {
						herohyObjList [i].transform.localPosition = new Vector2 (heroMyPos.x, heroMyPos.y);
						herohyObjList [i].SetActive (false);
						nowMoveFaceList [i] = 0;
						// Finishing the last copy ends the slide-in and clears lastMoveFace.
						if (i == maxHuanYingNum - 1) {
							lastMoveFace = 0;
							isHyEnd=false;
						}
					}
				}
			}
		}
	}
}
