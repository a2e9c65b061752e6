/*
 * Drives the riding-pet sprites attached to a hero. It picks the pet's animator controller by
 * facing and pet id, offsets the hero's visual above the mount, and runs frame-counted mount,
 * dismount and spin sequences. mUpdate is called once per frame. It reads stopPetMove and
 * propHelper.isPetRide to advance either playRidePetAction (settle onto the mount) or
 * playRidePetStopAction (blink the pet, hop off, land). playPetAction and stopPetAction start
 * these sequences, and petChange starts a spin. Every hero offset goes through
 * setHeroAnimatorPosition, which also passes it on to the owner's bomb and HY helpers.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroPetHelper
{
	public HeroController owner;

	public HeroPropHelper propHelper;

    private GameObject heroActionObj;

    /// <summary>
    /// True while a mount or dismount sequence is running; mUpdate advances the sequence each frame
    /// and the sequence clears this flag when it finishes.
    /// </summary>
    public bool stopPetMove;
    /// <summary>
    /// Set by petChange and cleared when the spin ends or stopPetAction runs; nothing in this class
    /// reads it.
    /// </summary>
    public bool stopPetMove2;

	public GameObject canvasPetObj;

    private Animator AnimatorPetObj;

    private SpriteRenderer spriteRendererPetObj;

    /// <summary>
    /// Resting height of the hero's visual; the dismount drops the hero until it reaches this
    /// value, which equals setHeroAnimatorPosition's default.
    /// </summary>
    private float oldHeroPosY = 0.5f;

	/// <summary>
	/// Target riding height chosen by setPetDir for the current pet id; playRidePetAction lowers
	/// the hero until it reaches this value.
	/// </summary>
	private float ridePetPositionY;

	private Vector2 ridePetPosition = new Vector2(0f, 0.5f);

	/// <summary>
	/// Frame counter shared by the mount and dismount sequences; it is reset to 0 when either
	/// sequence finishes or playPetAction starts.
	/// </summary>
	private int RidePetActionFrame;

    /// <summary>
    /// Set to +1 or -1 by setPetDir so that, depending on facing, the pet draws one order in front
    /// of or behind the base order.
    /// </summary>
    private int nowPetSpriteAddSortOrder;

    public GameObject petAction2Obj;

    private SpriteRenderer spriteRendererPetAction2Obj;

    private Vector2 eatPropPosition = new Vector2(0f, 0f);

    /// <summary>
    /// 0 means no spin; values 1 to 4 cycle the pet through facings 1, -1, 2 and -2.
    /// </summary>
    private int startXuanZhuan = 0;

    private int xuanzhuanFrame = 0;

    /// <summary>
    /// Facing saved by petChange and restored when the spin ends.
    /// </summary>
    private int oldFace = 0;

	public HeroPetHelper(HeroController _owner)
	{
		owner = _owner;
		propHelper = _owner.propHelper;
		canvasPetObj = owner.transform.Find("petAction").gameObject;
		canvasPetObj.SetActive(false);
		AnimatorPetObj = canvasPetObj.GetComponent<Animator>();
        spriteRendererPetObj = canvasPetObj.GetComponent<SpriteRenderer>();

        heroActionObj = _owner.heroActionObj;

        AnimatorPetObj = canvasPetObj.GetComponent<Animator>();

		petAction2Obj = owner.transform.Find("petAction2").gameObject;
        spriteRendererPetAction2Obj = petAction2Obj.GetComponent<SpriteRenderer>();
        petAction2Obj.SetActive(false);
	}

    public void init()
    {
    }

	public void setEatPropPos(Vector2 pos)
	{
		eatPropPosition = pos;
	}

    public void setPetSort(int sortVal)
    {
        // The second sprite always sits one order below the base, and the HY helper receives the
        // pet's final order including the facing offset.
        spriteRendererPetObj.sortingOrder = sortVal+nowPetSpriteAddSortOrder;
        spriteRendererPetAction2Obj.sortingOrder = sortVal - 1;

        owner._heroHYHelper.setHuanYingPetSorting(spriteRendererPetObj.sortingOrder);
    }

	public void setPetObj(bool _bool)
	{
		canvasPetObj.SetActive(_bool);
		if (propHelper.isPetRide == 10 && propHelper.PetRideType == 1)
		{
			petAction2Obj.SetActive(_bool);
            // For this pet and ride type, the order comes from fixed map constants rather than
            // from the hero's position.
            int nSort = (Constant.MapHeight + 1) * Constant.maxMapXi;
            setPetSort(nSort);

            owner._heroHYHelper.setHYPetShow2(_bool);
        }
		else
		{
            owner._heroHYHelper.setHYPetShow2(false);
            petAction2Obj.SetActive(false);

		}
	}

    public void setColor(Color _color)
    {
        spriteRendererPetObj.color = _color;
        spriteRendererPetAction2Obj.color = _color;
    }

    public void setPetAction2Pos()
    {
		if (petAction2Obj.active)
		{
			// For a negative facing, the second sprite is mirrored and its x offset is flipped
			// (0.3 instead of -0.3).
			if (owner.faceDir < 0)
			{
				petAction2Obj.transform.localPosition = new Vector2(0.3f, -0.5f);
				petAction2Obj.transform.localScale = new Vector2(-1f, 1f);
			}
			else
			{
				petAction2Obj.transform.localPosition = new Vector2(-0.3f, -0.5f);
				petAction2Obj.transform.localScale = new Vector2(1f, 1f);
			}
            owner._heroHYHelper.setHYPetPos2(petAction2Obj.transform.localPosition, petAction2Obj.transform.localScale);
		}
    }

    public void mUpdate(float _deltatime)
    {
        // While isBranana is set and the hero is moving, prop 13 is removed once either same-move
        // counter exceeds 30.
        if (propHelper.isBranana && owner.isMoving())
        {
            if (owner._heroHelper1.moveSameTimes > 30 || owner._heroHelper1.moveSameTimes3 > 30)
            {
                propHelper.removeProp(13);
            }
        }

		// A visible pet with no ride and no running sequence triggers the dismount through
		// stopPetAction, which sets stopPetMove.
		if (canvasPetObj.active && !stopPetMove && propHelper.isPetRide == 0)
		{
			stopPetAction();
		}
		if (stopPetMove && propHelper.isPetRide > 0)
		{
			playRidePetAction();
		}
		else if (stopPetMove && propHelper.isPetRide == 0)
		{
			playRidePetStopAction();
		}

        setPetAction2Pos();

		if (propHelper.isPetRide > 0)
		{
			// The spin advances only on even frames, so its 30 steps take about 60 frames.
			if (startXuanZhuan > 0 && AppDelegate.curFrame % 2 == 0)
			{
				if (xuanzhuanFrame < 30)
				{
					// Maps step 1 to facing 1, step 2 to -1, step 3 to 2 and step 4 to -2.
					int face7 = (startXuanZhuan == 2) ? -1 : ((startXuanZhuan == 3) ? 2 : ((startXuanZhuan == 4) ? (-2) : 1));
					getPetAniName(face7);
					if (startXuanZhuan == 1)
					{
                        spriteRendererPetObj.flipX = true;
					}
					else
					{
                        spriteRendererPetObj.flipX = false;
					}
					owner.setStopAnmator(face7);

					// Wraps from 4 back to 1, so the facings repeat every four steps.
					startXuanZhuan = ((startXuanZhuan + 1 <= 4) ? (startXuanZhuan + 1) : 1);
					xuanzhuanFrame++;
				}
				else
				{
					stopPetMove2 = false;
					startXuanZhuan = 0;
					xuanzhuanFrame = 0;
					owner.setStopAnmator(oldFace);
					getPetAniName(oldFace);
				}
			}
		}
		else
		{
			startXuanZhuan = 0;
		}
    }

    public string getPetAniName(int _key = 0)
    {
		// A _key of 0 means the owner's current facing is used.
		int face = (_key != 0) ? _key : owner.faceDir;
		int action = 2;
		// Facing ±1 selects move2, 2 selects move3 and -2 selects move4; for example, pet 8 with
		// ride type 1 facing 2 gives "p8_1_move3".
		if (face == 1 || face == -1)
		{
			action = 2;
		}
		else if (face == 2)
		{
			action = 3;
		}
		else if (face == -2)
		{
			action = 4;
		}
		string res = "p" + propHelper.isPetRide + "_" + propHelper.PetRideType + "_move" + action;
		// Pet 10 with ride type 2 reuses the ride type 1 animations.
		if (propHelper.isPetRide == 10 && propHelper.PetRideType == 2)
		{
			res = "p" + propHelper.isPetRide.ToString() + "_1_move" + action;
		}
		RuntimeAnimatorController asset = View.ui.getRoleEffectAsset(res, "map");
		// When no asset is found, the current controller and flip stay unchanged, but the name is
		// still returned.
		if (asset == null)
		{
			return res;
		}

        AnimatorPetObj.runtimeAnimatorController = asset;

		owner._heroHYHelper.setHuanYingSpirtePet(asset);
		if (face == 1)
		{
            spriteRendererPetObj.flipX = true;
		}
		else
		{
            spriteRendererPetObj.flipX = false;
		}
        return res;
    }

	public void setPetDir()
	{
		if (propHelper.isPetRide != 0)
		{
			setPetObj(true);
			string res = getPetAniName();
			// Pet ids other than 8, 9 and 10 keep this default offset with x at 0.
			float posY = 1.1f;
			float posX = 0f;
			if (propHelper.isPetRide == 8)
			{
				if (owner.faceDir == -1 || owner.faceDir == 1)
				{
					// For example, pet 8 facing 1 gives posX = -0.2, and facing -1 gives posX =
					// 0.2.
					posX = (float)(-1 * owner.faceDir) * 0.2f;
				}
				posY = 0.7f;
                if (owner.faceDir == -2)
                {
                    nowPetSpriteAddSortOrder = 1;
                }
                else {
                    nowPetSpriteAddSortOrder = -1;
                }
			}
			else if (propHelper.isPetRide == 9)
			{
                if (owner.faceDir == 1 || owner.faceDir == -1)
                {
                    nowPetSpriteAddSortOrder = -1;
                }
                else
                {
                    nowPetSpriteAddSortOrder = 1;
                }
				posY = 1f;
				if (owner.faceDir == -1 || owner.faceDir == 1)
				{
					posX = (float)(-1 * owner.faceDir) * 0.1f;
				}
			}
			else if (propHelper.isPetRide == 10)
			{
                if (owner.faceDir == -2)
                {
                    nowPetSpriteAddSortOrder = 1;
                }
                else
                {
                    nowPetSpriteAddSortOrder = -1;
                }
				posY = 0.9f;
			}
			ridePetPositionY = posY;
			// During a running sequence the hero starts 0.5 higher, so playRidePetAction then
			// lowers it down to ridePetPositionY.
			if (stopPetMove)
			{
				posY += 0.5f;
			}
			setHeroAnimatorPosition(posY, posX);
			owner.resetheroOrderSort();
			owner.setSortLayer(false, 0);
			// When nowDirection is 0, the pet animation is frozen.
			if (owner.nowDirection == 0)
			{
				AnimatorPetObj.speed = 0f;
			}
			else
			{
				AnimatorPetObj.speed = 1f;
			}
		}
    }

	public void playRidePetStopAction()
	{
		RidePetActionFrame++;
		if (owner.isMoving())
		{
			owner.resetXYSpeed(false);
		}

        // Phases: frames 1 to 39 blink the pet, frame 40 hides it, frames 41 to 55 raise the hero
        // by 0.08 per frame, frames 56 to 61 pause, and from frame 62 the hero falls by 0.08 per
        // frame.
        int ActionFrame = 40;

		if (RidePetActionFrame < ActionFrame)
		{
			// The pet is hidden whenever the counter is divisible by 6, 7, 8, 9 or 10; for example
			// frames 6 to 10 are hidden, frame 11 is shown and frame 12 is hidden.
			if (RidePetActionFrame % 6 == 0 || RidePetActionFrame % 7 == 0 || RidePetActionFrame % 8 == 0 || RidePetActionFrame % 9 == 0 || RidePetActionFrame % 10 == 0)
			{
				canvasPetObj.SetActive(false);
			}
			else if (!canvasPetObj.active)
			{
				canvasPetObj.SetActive(true);
			}
		}
		else
		{
            // The Spine skeleton is stored 0.7 lower than the sprite offset, so 0.7 is added back
            // before calling setHeroAnimatorPosition.
            Vector2 pos = owner.useSpine ? owner.skeletonPrefab1.transform.localPosition : heroActionObj.transform.localPosition;
			if (RidePetActionFrame == ActionFrame)
			{
				canvasPetObj.SetActive(false);
			}
			else if (RidePetActionFrame > ActionFrame && RidePetActionFrame < ActionFrame + 16)
			{
				float posX2 = pos.x;
				float posY = pos.y + 0.08f;
                if (owner.useSpine)
                {
                    posY = pos.y + 0.08f + 0.7f;
                }
                setHeroAnimatorPosition(posY, posX2);
			}
			else if (RidePetActionFrame > ActionFrame + 16 + 5)
			{
				float posX3 = pos.x;
				float posY2 = pos.y - 0.08f;
                if (owner.useSpine)
                {
                    posY2 = pos.y - 0.08f + 0.7f;
                }
                // On landing, the height is clamped, the counter and flag are reset, the direction
                // is cleared, the pet is hidden and x returns to 0.
                if (posY2 < oldHeroPosY)
				{
					posY2 = oldHeroPosY;
					stopPetMove = false;
					RidePetActionFrame = 0;
					owner.setDirection(0, true, false);
					hidePet();
					posX3 = 0f;
				}
				setHeroAnimatorPosition(posY2, posX3);
			}
		}
	}

	public void hidePet()
	{
		petAction2Obj.SetActive(false);
		canvasPetObj.SetActive(false);
		setHeroAnimatorPosition();
    }

	public void setHeroAnimatorPosition(float ny = 0.5f, float nx = -1f)
	{
		// -1 serves as the "no x given" value, so an explicit x of -1 also becomes 0.
		if (nx == -1f)
		{
			nx = 0f;
		}
        if (owner.useSpine)
        {
            // The Spine skeleton is placed 0.7 below the requested height, matching the 0.7 that
            // the sequences add back.
            owner.skeletonPrefab1.transform.localPosition=new Vector2(nx, ny - 0.7f);
        }
        else
        {
            heroActionObj.transform.localPosition = new Vector2(nx, ny);
        }
        owner._modelBombHelper.resetPeopleImageHeight(nx, ny);
        owner._heroHYHelper.setHYHeroPos(nx, ny);
	}

	public void playRidePetAction()
	{
		RidePetActionFrame++;
        Vector2 pos = owner.useSpine ? owner.skeletonPrefab1.transform.localPosition : heroActionObj.transform.localPosition;
        float posX = pos.x;
		float posY = pos.y - 0.06f;
		// Frame 1 lowers the hero by 0.04, frames 2 to 14 raise it by 0.01, and later frames lower
		// it by 0.06 until it reaches ridePetPositionY.
		if (RidePetActionFrame < 2)
		{
			posY = pos.y - 0.04f;
		}
		else if (RidePetActionFrame >= 2 && RidePetActionFrame < 15)
		{
			posY = pos.y + 0.01f;
		}
        if (owner.useSpine)
        {
            posY += 0.7f;
        }
        // Reaching the riding height ends the sequence; if the prop helper's hide flag is set, the
        // pet is shown again.
        if (posY < ridePetPositionY)
		{
			posY = ridePetPositionY;
			stopPetMove = false;
			RidePetActionFrame = 0;
			if (propHelper.hide)
			{
				canvasPetObj.SetActive(true);
			}
		}
		setHeroAnimatorPosition(posY, posX);
    }

	public void playPetAction()
	{
		stopPetMove = true;
		// Snaps the hero to the position stored by setEatPropPos and halts it before the mount
		// sequence starts.
		owner.updatePos(eatPropPosition.x, eatPropPosition.y);
		owner.resetXYSpeed(false);
		owner.setDirection(owner.faceDir, true, true);
		RidePetActionFrame = 0;
	}

	public void stopPetAction()
	{
        stopPetMove2 = false;
		owner.resetXYSpeed(false);
		stopPetMove = true;
	}

    public void petChange()
    {
        owner.resetXYSpeed(false);
        stopPetMove2 = true;
        // The spin runs only while isPetRide is greater than 0; otherwise mUpdate clears
        // startXuanZhuan.
        startXuanZhuan = 1;
        xuanzhuanFrame = 0;
        oldFace = owner.faceDir;
        petAction2Obj.SetActive(false);
    }
}
