/*
 * Keeps a world of 2D physics bodies, looked up by Id, and reaches it through a singleton that is
 * created lazily. Each update has two phases. First, bodies that are inactive or flagged ReCheck
 * have all their recorded contacts ended. Then every active non-static body advances X and Y, and
 * each of its shapes is tested against the shapes of every other active body that pass the
 * category and mask filter. Overlaps are resolved by correcting Pos and Velocity and are reported
 * as begin, post or end callbacks. Contact state lives in each body's CollideBodys dictionary,
 * which dispatchContactEvent keeps in step with those callbacks. collisionTryCheck and its helpers
 * run the same rect tests on the S-prefixed position and velocity against Ground-tagged bodies,
 * without raising events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhysicsWorld {
    /// <summary>
    /// The shared world. Instance creates it on first read, and destory sets it back to null, so
    /// the next read after destory yields a fresh, empty world.
    /// </summary>
    private static PhysicsWorld _instance;

    public static PhysicsWorld Instance{
        get{
            // Created on first access and never replaced while it is non-null. Any code that
            // cached the old instance still points at the emptied world after destory.
            if(_instance == null){
                _instance = new PhysicsWorld();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across destory. Its default is
    /// -10. Nothing in this class reads it; Gravity exposes it to other code.
    /// </summary>
    private static int gravity = -10;

    public static int Gravity {
        get {
            return PhysicsWorld.gravity;
        }

        set {
            PhysicsWorld.gravity = value;
        }
    }

    /*
    1.检查未生效的碰撞信息
    2.逐个body检查碰撞
    3.刷新updateGameObjct
    */
    public void update(){

        // 1.最后发现的碰撞，之后没有再次发现的碰撞
        foreach (PhysicsBody cBody in bodys.Values) {
            // Phase 1. For a body that is inactive or flagged ReCheck, every recorded partner gets
            // onContactEnd, then the body itself does. Both calls receive the same info, with
            // Body1 set to this body. The body's CollideBodys is then emptied and ReCheck reset.
            // An active body that was only rechecked will get onContactBegin again in phase 2 for
            // every pair that still overlaps.
            if (cBody.Active == false || cBody.ReCheck) {
                foreach (PhysicsBody coldBody in cBody.CollideBodys.Values) {
                    ConcactInfo info = new ConcactInfo ();
                    info.Body1 = cBody;info.Body2 = coldBody;
                    IPhysicsEvent eventDispter = coldBody.EventDispter;
                    if (eventDispter != null) {
                        eventDispter.onContactEnd (info);
                        // The partner drops its record of this body only when the partner has a
                        // dispatcher. This matches dispatchContactEvent, which records contacts
                        // only on bodies that have a dispatcher.
                        info.Body2.CollideBodys.Remove (cBody.Id);
                    }

                    eventDispter = cBody.EventDispter;
                    if (eventDispter != null) {
                        eventDispter.onContactEnd (info);
                    }
                }
                // The clear happens after the inner loop because that loop enumerates this same
                // dictionary.
                cBody.CollideBodys.Clear();
                if(cBody.ReCheck) {
                    cBody.ReCheck = false;
                }
            } 
        }

        // 2.碰撞检查
        foreach (PhysicsBody cBody in bodys.Values) {
            // Phase 2. Static and inactive bodies never move or start checks, though static ones
            // still serve as targets inside collisionCheck. The order matters: X and Y are
            // advanced first, collisionCheck then corrects Pos and Velocity, and only afterwards
            // is the game object synced, so it shows the corrected position.
            if (cBody.IsStatic == false && cBody.Active) {
                cBody.updateX();
                cBody.updateY();
                collisionCheck(cBody);
                cBody.updateGameObject(false);
            }
        }
    }

    /// <summary>
    /// Runs only for bodies whose game object is tagged "Hero", not static and active. It calls the
    /// body's own tryUpdate and then updateSGameObject. That path works on the S-prefixed state
    /// rather than on Pos and Velocity.
    /// </summary>
    public void tryUpdate() {
        //尝试性真移动
        foreach (PhysicsBody cBody in bodys.Values) {
            if (cBody.MGameObject != null && cBody.MGameObject.tag == "Hero" && cBody.IsStatic == false && cBody.Active) {
                cBody.tryUpdate();
                cBody.updateSGameObject();
            }
        }
    }

    /// <summary>
    /// Every body in the world, keyed by its Id. createBody adds to it, destory empties it, and
    /// Bodys exposes the live dictionary rather than a copy.
    /// </summary>
    Dictionary<int, PhysicsBody> bodys;

    public Dictionary<int, PhysicsBody> Bodys {
        get {
            return bodys;
        }
    }

    /// <summary>
    /// A scratch vector passed by ref to PhysicsUtil.GetCrossPoint. Its value only means something
    /// right after the call that wrote it, because each edge test overwrites it.
    /// </summary>
    Vector2 tempPos;
    public PhysicsWorld() {
        bodys = new Dictionary<int, PhysicsBody>();
        tempPos = new Vector2();
    }

    int minKeyFor;

    /// <summary>
    /// The new body is registered under the Id it received on construction. If an Id is already
    /// present, Dictionary.Add throws ArgumentException and the body is not registered.
    /// </summary>
    public PhysicsBody createBody() {
        PhysicsBody pb = new PhysicsBody();
        bodys.Add(pb.Id, pb);
        return pb;
    }

    /// <summary>
    /// Calls destory(true) on each body first, then empties the map and drops the singleton. This
    /// order lets each body's teardown run while the world still lists it.
    /// </summary>
    public void destory() {
        foreach (PhysicsBody cBody in bodys.Values) {
            cBody.destory(true);
        }
        bodys.Clear();
        _instance = null;
    }

    /// <summary>
    /// 尝试性碰撞返回
    /// </summary>
    /// <param name="cbody">Cbody.</param>
    public bool collisionTryCheck(PhysicsBody  cbody) {
        // 碰撞地面都是与宝贝玩，所以，只有宝贝会发起碰撞检查
        foreach (BaseShape cShape in cbody.Shapes) {
            // Iterates the singleton's bodies, which are the same bodies as this instance's
            // whenever this object is Instance.
            foreach (PhysicsBody tBody in PhysicsWorld.Instance.Bodys.Values) {
                // Only active Ground-tagged bodies other than the calling body are tested. Bodies
                // whose game object is null are skipped.
                if(tBody.MGameObject != null && tBody.MGameObject.tag == "Ground" && 
                    tBody.Id != cbody.Id && tBody.Active) {
                    foreach (BaseShape tShape in tBody.Shapes) {
                        // This filter is looser than the one in collisionCheck. A target shape
                        // whose category equals Constant.FloorBit passes the first test whatever
                        // the caller's mask is, but the caller's category must still match the
                        // target's mask. Example: caller mask 0 against a FloorBit target whose
                        // mask includes the caller's category is still tested.
                        if((tShape.CategoryBit != Constant.FloorBit && (cShape.MaskBit & tShape.CategoryBit) == 0) ||
                            (cShape.CategoryBit & tShape.MaskBit) == 0) {
                            continue;
                        }

                        // Only two pairings are handled: a rect against a rect, and a rect against
                        // a line target. The helpers' return values are ignored.
                        if (tShape.MShapeType == ShapeType.Rect && cShape.MShapeType == ShapeType.Rect) {
                            RectShape rect1 = cShape as RectShape;
                            RectShape rect2 = tShape as RectShape;
                            tryCheck2Rect(rect1, rect2);
                        } else if (tShape.MShapeType == ShapeType.Line && cShape.MShapeType == ShapeType.Rect) {
                            RectShape line1 = cShape as RectShape;
                            LineShape rect2 = tShape as LineShape;
                            tryCheckRectAndLine(line1, rect2);
                        }
                    }
                }
            }
        }

        // Always returns true, whether or not any contact was found.
        return true;
    }

    /// <summary>
    /// 执行碰撞检查逻辑
    /// </summary>
    /// <returns>The check.</returns>
    /// <param name="cbody">Cbody.</param>
    public bool collisionCheck(PhysicsBody  cbody) {
        //遍历cbody中的所有形状
        BaseShape cShape;
        // The caller's shapes form the outer loop and every other active body's shapes the inner
        // loop. When two moving bodies meet, the pair is checked twice per update, once from each
        // side's collisionCheck. Each check corrects only its own Body1.
        List<BaseShape>.Enumerator cEnumerator = cbody.Shapes.GetEnumerator();
        while (cEnumerator.MoveNext()) {
            cShape = cEnumerator.Current;
            //遍历碰撞列表中的body
            PhysicsBody tBody;
            Dictionary<int, PhysicsBody>.ValueCollection.Enumerator tCEnumerator = PhysicsWorld.Instance.Bodys.Values.GetEnumerator();
            while (tCEnumerator.MoveNext()) {
                tBody = tCEnumerator.Current;
                // Static targets are included. Only the caller itself and inactive bodies are
                // skipped.
                if(tBody.Id != cbody.Id && tBody.Active) {
                    //遍历body中的shape
                    BaseShape tShape;
                    List<BaseShape>.Enumerator tEnumerator = tBody.Shapes.GetEnumerator();
                    while (tEnumerator.MoveNext()) {
                        tShape = tEnumerator.Current;
                        //碰撞检查
                        if((cShape.MaskBit & tShape.CategoryBit) == 0 ||
                            (cShape.CategoryBit & tShape.MaskBit) == 0) {
                            continue;
                        }
                        //rect and rectangle
                        if (tShape.MShapeType == ShapeType.Rect && cShape.MShapeType == ShapeType.Rect) {
                            RectShape rect1 = cShape as RectShape;
                            RectShape rect2 = tShape as RectShape;
                            //检查2个矩形
                            check2Rect(rect1, rect2);

                        } else if (tShape.MShapeType == ShapeType.Rect && cShape.MShapeType == ShapeType.Line) {
                            //line and rect
                            LineShape line1 = cShape as LineShape;
                            RectShape rect2 = tShape as RectShape;
                            checkLineAndRect(line1, rect2);
                        } else if (tShape.MShapeType == ShapeType.Line && cShape.MShapeType == ShapeType.Rect) {
                            //rect and line
                            RectShape line1 = cShape as RectShape;
                            LineShape rect2 = tShape as LineShape;
                            checkRectAndLine(line1, rect2);
                        } else if (tShape.MShapeType == ShapeType.Line && cShape.MShapeType == ShapeType.Line) {
                            //line and line
                            LineShape line1 = cShape as LineShape;
                            LineShape line2 = tShape as LineShape;
                            check2Line(line1, line2);
                        } else if (tShape.MShapeType == ShapeType.Rect && cShape.MShapeType == ShapeType.Circle) {
                            //rect and circle
                            CircleShape  circle1 = cShape as CircleShape;
                            RectShape rect2 = tShape as RectShape;
                            checkRectAndCircle(rect2, circle1);
                        } else if (tShape.MShapeType == ShapeType.Line && cShape.MShapeType == ShapeType.Circle) {
                            //circle and line 
                            CircleShape  circle1 = cShape as CircleShape;
                            LineShape line2 = tShape as LineShape;
                            checkLineAndCircle(line2, circle1);
                        }

                    }
                }
            }
        }

        return true;
    }


    /// <summary>
    /// 尝试性碰撞检查
    /// </summary>
    /// <returns><c>true</c>, if check2 rect was tryed, <c>false</c> otherwise.</returns>
    /// <param name="rShape1">R shape1.</param>
    /// <param name="rShape2">R shape2.</param>
    public bool tryCheck2Rect(RectShape rShape1, RectShape rShape2) {
        //1.rect 与 racangle相交检查
        Rect rect1 = rShape1.getBoundRectS();
        // Follows the first part of check2Rect, but takes the moving rect from getBoundRectS and
        // uses SPos and SVelocity. Corrections are written back only to SPos and SVelocity, and no
        // contact event is dispatched.
        Rect rect2 = rShape2.getBoundRect();
        PhysicsBody pbody1 = rShape1.Body;
        PhysicsBody pbody2 = rShape2.Body;
        bool isCorss = false;
        Vector2 tPos = pbody1.SPos;
        Vector2 tVelocity = pbody1.SVelocity;
        float disY = 0f;
        float disX = 0f;
        // Unity's Rect.Overlaps uses strict comparisons, so rects that only share an edge do not
        // count as overlapping.
        if (rect1.Overlaps(rect2)) {
            isCorss = true;

            // First X case: rect1 straddles rect2's right edge, with a 0.00001 tolerance. The
            // inner test also requires one of rect1's horizontal edges to lie inside rect2's
            // vertical span. The push is disX = rect2.xMax - rect1.xMin, which is positive and
            // moves rect1 right. Example: rect1 x 4..6 against rect2 x 0..5 gives disX = 1.
            if ((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f && (rect1.xMax - rect2.xMax) > 0.00001f) {
                //点在rect2左边，
                if (((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f) ||
                    ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f)) {
                    //真碰撞
                    isCorss = true;
                    // No push is computed when either shape is a trigger, or when the target can
                    // be crossed and the mover is rising. The pair still counts as overlapping.
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disX = 0;
                    } else {
                        disX = rect2.xMax - rect1.xMin;
                        isCorss = true;
                    }
                }
            } else if ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f && (rect2.xMin - rect1.xMin) > 0.00001f) {
                if (((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f) ||
                    ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disX = 0;
                    } else {
                        disX = rect2.xMin - rect1.xMax;
                        isCorss = true;
                    }
                }
            }

            /**********************************再检查Y相交时的情况********************************/

            if ((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f && (rect1.yMax - rect2.yMax) > 0.00001f) {
                // Y version of the same test. When rect1 straddles rect2's top, disY = rect2.yMax
                // - rect1.yMin is positive. Example: rect1 y 4.8..6.8 on rect2 y 0..5 gives 0.2.
                if (((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f) ||
                    ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disY = 0;
                    } else {
                        disY = rect2.yMax - rect1.yMin;
                        isCorss = true;
                    }
                }
            } else if ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f && (rect2.yMin - rect1.yMin) > 0.00001f) {
                // When rect1 straddles rect2's bottom, disY = rect2.yMin - rect1.yMax is negative
                // and pushes rect1 down.
                if (((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f) ||
                    ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disY = 0;
                    } else {
                        disY = rect2.yMin - rect1.yMax;
                        isCorss = true;
                    }
                }
            }
        }

        if (isCorss) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            concactInfo.Dir = 0;
            // The Y fix takes priority. It applies only when the penetration is within |vy| / 60 +
            // 0.001 and the velocity points into the obstacle. Example: vy = -12 gives a limit of
            // 0.201, so disY = 0.2 is applied: the centre rises by 0.2 and vy becomes 0. Dir is
            // then 1 for a push up or 2 for a push down. The goto skips the X fix.
            if (disY != 0 && Mathf.Abs(tVelocity.y / 60f) + 0.001f >= Mathf.Abs(disY)) {
                if ((tVelocity.y <= 0 && disY > 0) || (tVelocity.y >= 0 && disY < 0)) {
                    tPos.y = tPos.y + disY;
                    if (disY != 0) {
                        tVelocity.y = 0;
                    }
                    concactInfo.Dir = disY > 0 ? 1 : 2;
                    goto HASSOLVE;
                }
            }

            // Otherwise the X fix uses a limit of twice |vx| / 60 plus 0.001. Dir becomes 3 for a
            // push right or 4 for a push left, and vx is left unchanged.
            if (disX != 0 && Mathf.Abs(tVelocity.x / 60f) * 2 + 0.001f >= Mathf.Abs(disX)) {
                tPos.x = tPos.x + disX;
                concactInfo.Dir = disX > 0 ? 3 : 4;
            }
            // Reached either by the goto or by falling through. SPos and SVelocity are written
            // back even when neither fix applied, and the method returns true for any overlap.
            HASSOLVE:
            pbody1.SPos = tPos;
            pbody1.SVelocity = tVelocity;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 尝试性碰撞检查
    /// </summary>
    /// <returns><c>true</c>, if check rect and line was trytryed, <c>false</c> otherwise.</returns>
    /// <param name="rShape1">R shape1.</param>
    /// <param name="lShape1">L shape1.</param>
    public bool tryCheckRectAndLine(RectShape rShape1, LineShape lShape1) {
        // A trigger line is ignored entirely: no correction and no event.
        if(lShape1.IsTrigger) {
            return false;
        }

        PhysicsBody pbody1 = rShape1.Body;
        PhysicsBody pbody2 = lShape1.Body;
        bool isCorss = false;
        bool hasCross = false;
        Vector2 tPos = pbody1.SPos;
        Vector2 tVelocity = pbody1.SVelocity;
        Rect rect = rShape1.getBoundRectS();
        // -10000 marks that no crossing has been found. It is compared exactly at the end, so any
        // real crossing replaces it.
        float perDis = -10000f;

        // Each of the four edges of the moving rect, taken in S space, is intersected with the
        // line. For each crossing, the candidate centre height is the crossing's y plus half the
        // rect height, which puts the rect's bottom on that point. The highest candidate wins.
        // Example: crossings at y 2.0 and 2.3 with height 1 give 2.8.
        for (int i = 0; i < 4; i++) {
            switch (i) {
                case 0:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLBottomPosS(), rShape1.getRBottomPosS(), lShape1.getPoint1(), lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 1:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getRBottomPosS(), rShape1.getRTopPosS(), lShape1.getPoint1(), lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 2:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLBottomPosS(), rShape1.getLTopPosS(), lShape1.getPoint1(), lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 3:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLTopPosS(), rShape1.getRTopPosS(), lShape1.getPoint1(), lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                default:
                    break;
            }
            if (isCorss) {
                hasCross = true;
            }
            if (lShape1.IsTrigger && isCorss) {
                break;
            }
        }

        if (hasCross) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            // Only y moves. Dir is 1 if the centre rose and 2 otherwise. Unlike the rect-rect
            // case, the velocity is written back unchanged, so vy is not zeroed.
            if (perDis != -10000) {
                //这里比较理论
                concactInfo.Dir = perDis > tPos.y ? 1 : 2;
                tPos.y = perDis;
                pbody1.SPos = tPos;
                pbody1.SVelocity = tVelocity;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 2矩形检查碰撞
    /// 1.有2种情况，碰撞与触发
    /// </summary>
    /// <returns><c>true</c>, if check2 rect was solved, <c>false</c> otherwise.</returns>
    /// <param name="rShape1">R shape1.</param>
    /// <param name="rShape2">R shape2.</param>
    public bool check2Rect(RectShape rShape1, RectShape rShape2) {
        //1.rect 与 racangle相交检查
        Rect rect1 = rShape1.getBoundRect();
        // Runs the same penetration analysis as tryCheck2Rect, but on Pos and Velocity. It then
        // snaps to a nearby face, applies the Y-first correction unless this pair is exempt, and
        // dispatches a contact event.
        Rect rect2 = rShape2.getBoundRect();
        PhysicsBody pbody1 = rShape1.Body;
        PhysicsBody pbody2 = rShape2.Body;
        bool isCorss = false;
        Vector2 tPos = pbody1.Pos;
        Vector2 tVelocity = pbody1.Velocity;
        float disY = 0f;
        float disX = 0f;
        bool cross = false;
        // isCorss records only whether the rects overlap. The inner isCorss assignments below
        // never change that result.
        if (rect1.Overlaps(rect2)) {
            isCorss = true;

            // Same straddling test and signs as in tryCheck2Rect: disX is positive when rect1
            // straddles rect2's right edge and negative when it straddles the left edge.
            if ((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f && (rect1.xMax - rect2.xMax) > 0.00001f) {
                //点在rect2左边，
                if (((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f) ||
                    ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f)) {
                    //真碰撞
                    isCorss = true;
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disX = 0;
                    } else {
                        disX = rect2.xMax - rect1.xMin;
                        isCorss = true;
                    }
                }
            } else if ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f && (rect2.xMin - rect1.xMin) > 0.00001f) {
                if (((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f) ||
                    ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disX = 0;
                    } else {
                        disX = rect2.xMin - rect1.xMax;
                        isCorss = true;
                    }
                }
            }

            /**********************************再检查Y相交时的情况********************************/

            if ((rect1.yMin - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMin) > 0.00001f && (rect1.yMax - rect2.yMax) > 0.00001f) {
                // Y straddle on rect2's top gives a positive disY; on its bottom, a negative one.
                if (((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f) ||
                    ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disY = 0;
                    } else {
                        disY = rect2.yMax - rect1.yMin;
                        isCorss = true;
                    }
                }
            } else if ((rect1.yMax - rect2.yMin) > 0.00001f && (rect2.yMax - rect1.yMax) > 0.00001f && (rect2.yMin - rect1.yMin) > 0.00001f) {
                if (((rect1.xMin - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMin) > 0.00001f) ||
                    ((rect1.xMax - rect2.xMin) > 0.00001f && (rect2.xMax - rect1.xMax) > 0.00001f)) {
                    isCorss = true;
                    //真碰撞
                    if (rShape1.IsTrigger || rShape2.IsTrigger || (rShape2.CanCross && tVelocity.y > 0)) {
                        disY = 0;
                    } else {
                        disY = rect2.yMin - rect1.yMax;
                        isCorss = true;
                    }
                }
            }

            // Here a CanCross flag on either shape suppresses the final write-back whichever way
            // the body moves. This is broader than the rising-only rule that zeroes the push
            // distances.
            if (rShape1.CanCross || rShape2.CanCross) {
                //如果其中一方设置跨越，那么仅仅抛出碰撞接触事件，不悔进行碰撞检查
                cross = true;
            }
        }


        //save the real contact point
        if (tVelocity.y < 0) {
            // The snapping step runs whether or not the rects overlap. Only one axis is handled,
            // picked by the first matching case in the order vy < 0, vy > 0, vx > 0, vx < 0, so
            // horizontal snapping needs vy exactly 0. Falling example: vy = -6 gives a limit of
            // 0.11; with rect1.yMin at 5.05 and rect2.yMax at 5, the centre becomes 5 + Height/2
            // and disY is cleared. Because write-back happens only on overlap, a snap with no
            // overlap changes nothing.
            if (Math.Abs(rect1.yMin - rect2.yMax) <= Mathf.Abs(tVelocity.y / 60f) + 0.01f) {
                tPos.y = rect2.yMax + pbody1.Height / 2;
                disY = 0;
            } else if (rect1.yMin > rect2.yMax && rect1.yMin + Mathf.Abs(tVelocity.y / 60f) + 0.01f > rect2.yMax) {
                tPos.y = rect2.yMax + pbody1.Height / 2;
                disY = 0;
            }
        } else if (tVelocity.y > 0) {
            // Rising case: the centre is placed so that rect1's top meets rect2's bottom, at
            // rect2.yMin - Height/2, and disY is cleared.
            if (Math.Abs(rect1.yMax - rect2.yMin) <= Mathf.Abs(tVelocity.y / 60f) + 0.01f) {
                tPos.y = rect2.yMin - pbody1.Height / 2;
                disY = 0;
            } else if (rect1.yMax < rect2.yMin && rect1.yMax + Mathf.Abs(tVelocity.y / 60f) + 0.01f > rect2.yMin) {
                tPos.y = rect2.yMin - pbody1.Height / 2;
                disY = 0;
            }
        } else if (tVelocity.x > 0) {
            // Horizontal snaps use 0.1 as the extra tolerance in the first test and 0.01 in the
            // second. They place the centre half a Width outside the face being approached and
            // clear disX.
            if (Math.Abs(rect1.xMax - rect2.xMin) <= Mathf.Abs(tVelocity.x / 60f) + 0.1f) {
                tPos.x = rect2.xMin - pbody1.Width / 2;
                disX = 0;
            } else if (rect1.xMax < rect2.xMin && rect1.xMax + Mathf.Abs(tVelocity.x / 60f) + 0.01f > rect2.xMin) {
                tPos.x = rect2.xMin - pbody1.Width / 2;
                disX = 0;
            }
        } else if (tVelocity.x < 0) {
            if (Math.Abs(rect1.xMin - rect2.xMax) <= Mathf.Abs(tVelocity.x / 60f) + 0.1f) {
                tPos.x = rect2.xMax + pbody1.Width / 2;
                disX = 0;
            } else if (rect1.xMin > rect2.xMax && rect1.xMin + Mathf.Abs(tVelocity.x / 60f) + 0.01f > rect2.xMax) {
                tPos.x = rect2.xMax + pbody1.Width / 2;
                disX = 0;
            }
        }

        if (isCorss) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            concactInfo.Dir = 0;

            // When rShape1.CanCross3 is set and the target's category is Constant.WaiWeiBit, no
            // correction is applied at all, but the contact event below still fires.
            if (!rShape1.CanCross3 || rShape2.CategoryBit != Constant.WaiWeiBit) {
                // Same Y-first rule and limits as in tryCheck2Rect. Dir stays 0 when neither fix
                // applies.
                if (disY != 0 && Mathf.Abs(tVelocity.y / 60f) + 0.001f >= Mathf.Abs(disY)) {
                    if ((tVelocity.y <= 0 && disY > 0) || (tVelocity.y >= 0 && disY < 0)) {
                        tPos.y = tPos.y + disY;
                        if (disY != 0) {
                            tVelocity.y = 0;
                        }
                        concactInfo.Dir = disY > 0 ? 1 : 2;
                        goto HASSOLVE;
                    }
                }
                if (disX != 0 && Mathf.Abs(tVelocity.x / 60f) * 2 + 0.001f >= Mathf.Abs(disX)) {
                    tPos.x = tPos.x + disX;
                    concactInfo.Dir = disX > 0 ? 3 : 4;
                }
                // A CanCross pair keeps its uncorrected Pos and Velocity, so the pair only reports
                // contact events.
                HASSOLVE:
                if (!cross) {
                    pbody1.Pos = tPos;
                    pbody1.Velocity = tVelocity;
                }
            }
            // Any overlap dispatches a Type 1 event. That becomes onContactBegin the first time a
            // side sees the pair and onContactPost on later frames.
            dispatchContactEvent(concactInfo);

            return true;
        } else {
            // With no overlap, an end event is sent only if pbody1 has a dispatcher and still
            // records pbody2. dispatchContactEvent then ends each side that has its own record.
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 0;
                dispatchContactEvent(concactInfo);
            }
        }

        return false;
    }

    /// <summary>
    /// 线与线碰撞
    /// 1.有2中情况
    /// </summary>
    /// <returns><c>true</c>, if check2 line was solved, <c>false</c> otherwise.</returns>
    /// <param name="lShape1">L shape1.</param>
    /// <param name="lShape2">L shape2.</param>
    public bool check2Line(LineShape lShape1, LineShape lShape2) {
        // Only a moving line that is a trigger is tested. It reports contact when the two segments
        // intersect and never moves either body. A non-trigger line returns false and raises no
        // event.
        PhysicsBody pbody1 = lShape1.Body;
        PhysicsBody pbody2 = lShape2.Body;
        bool isCorss = false;
        if (lShape1.IsTrigger) {
            // The target line's IsTrigger flag is not consulted. Only the moving line's flag
            // decides whether the test runs.
            isCorss = PhysicsUtil.IsLineSegmentIntersect(lShape1.getPoint1(), lShape1.getPoint2(), lShape2.getPoint1(), lShape2.getPoint2());
            if (isCorss) {
                //交换位置，不做碰撞处理，线段模拟的物体不会下落，转而通知目标
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 1;
                concactInfo.Dir = 0;
                dispatchContactEvent(concactInfo);
                return true;
            } else {
                // The end event follows the same gate as in check2Rect: it requires pbody1's
                // dispatcher and its record of pbody2.
                IPhysicsEvent eventDispter = pbody1.EventDispter;
                if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                    ConcactInfo concactInfo = new ConcactInfo();
                    concactInfo.Body1 = pbody1;
                    concactInfo.Body2 = pbody2;
                    concactInfo.Type = 0;
                    dispatchContactEvent(concactInfo);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 矩形线段碰撞
    /// 1.全部交换坐标，线段为物体新坐标最低处
    /// </summary>
    /// <returns><c>true</c>, if check rect and line was solved, <c>false</c> otherwise.</returns>
    /// <param name="rShape1">R shape1.</param>
    /// <param name="lShape1">L shape1.</param>
    public bool checkRectAndLine(RectShape rShape1, LineShape lShape1) {
        // A trigger line target is skipped with no event of either kind, so a contact recorded
        // with it is not ended here.
        if(lShape1.IsTrigger) {
            return false;
        }

        PhysicsBody pbody1 = rShape1.Body;
        PhysicsBody pbody2 = lShape1.Body;
        bool isCorss = false;
        bool hasCross = false;
        // This is the live version of tryCheckRectAndLine. It uses getBoundRect and the unsuffixed
        // corner getters, and it writes Pos and Velocity.
        Vector2 tPos = pbody1.Pos;
        Vector2 tVelocity = pbody1.Velocity;
        Rect rect = rShape1.getBoundRect();
        float perDis = -10000f;

        for (int i = 0; i < 4; i++) {
            switch (i) {
                case 0:
                    // Each edge crossing proposes a centre height of crossing y plus half the rect
                    // height, and the highest proposal is kept in perDis.
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLBottomPos(), rShape1.getRBottomPos(), lShape1.getPoint1(),
                        lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 1:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getRBottomPos(), rShape1.getRTopPos(), lShape1.getPoint1(),
                        lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 2:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLBottomPos(), rShape1.getLTopPos(), lShape1.getPoint1(),
                        lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                case 3:
                    isCorss = PhysicsUtil.GetCrossPoint(rShape1.getLTopPos(), rShape1.getRTopPos(), lShape1.getPoint1(),
                        lShape1.getPoint2(), ref tempPos);
                    if (isCorss && !lShape1.IsTrigger) {
                        float y = tempPos.y + rect.height / 2;
                        if (y > perDis) {
                            perDis = y;
                        }
                    }
                    break;
                default:
                    break;
            }
            if (isCorss) {
                hasCross = true;
            }
            if (lShape1.IsTrigger && isCorss) {
                break;
            }
        }

        if (hasCross) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            // The rect is lifted or lowered so that it rests at the highest crossing. Dir is 1 for
            // up and 2 for down, and the event is dispatched even when perDis was never set.
            if (perDis != -10000) {
                //这里比较理论
                concactInfo.Dir = perDis > tPos.y ? 1 : 2;
                tPos.y = perDis;
                pbody1.Pos = tPos;
                pbody1.Velocity = tVelocity;
            }
            //线和矩形相交，修正矩形坐标
            dispatchContactEvent(concactInfo);
            return true;
        } else {
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 0;
                dispatchContactEvent(concactInfo);
            }
        }
        return false;
    }

    /// <summary>
    /// 线与矩形碰撞
    /// 1.线为动体，线与矩形的所有边碰撞检查就行
    /// 2.线与矩形的碰撞，可能
    ///  a. 线为trigger，不是真实的碰撞
    ///  b. 线为真实的碰撞, 但是真实的碰撞是不可能的，线只是模拟物体的外形的
    /// </summary>
    /// <returns><c>true</c>, if check line and rect was solved, <c>false</c> otherwise.</returns>
    /// <param name="lShape1">L shape1.</param>
    /// <param name="rShape1">R shape1.</param>
    public bool checkLineAndRect(LineShape lShape1, RectShape rShape1) {
        // Only a moving trigger line can report contact. A non-trigger line never begins one here
        // but can still get an end event for a recorded pair.
        PhysicsBody pbody1 = lShape1.Body;
        PhysicsBody pbody2 = rShape1.Body;
        bool isCorss = false;
        if (lShape1.IsTrigger) {
            //检查线是否处于矩形内部
            if (rShape1.getBoundRect().Contains(lShape1.getV3Point1()) || rShape1.getBoundRect().Contains(lShape1.getV3Point2())) {
                isCorss = true;
            } else {

                //检查与矩形四条边的碰撞
                for (int i = 0; i < 4; i++) {
                    switch (i) {
                        case 0:
                            isCorss = PhysicsUtil.IsLineSegmentIntersect(rShape1.getLBottomPos(), rShape1.getRBottomPos(), lShape1.getPoint1(),
                                lShape1.getPoint2());
                            break;
                        case 1:
                            isCorss = PhysicsUtil.IsLineSegmentIntersect(rShape1.getRBottomPos(), rShape1.getRTopPos(), lShape1.getPoint1(),
                                lShape1.getPoint2());
                            break;
                        case 2:
                            isCorss = PhysicsUtil.IsLineSegmentIntersect(rShape1.getLBottomPos(), rShape1.getLTopPos(), lShape1.getPoint1(),
                                lShape1.getPoint2());
                            break;
                        case 3:
                            isCorss = PhysicsUtil.IsLineSegmentIntersect(rShape1.getLTopPos(),
                                rShape1.getRTopPos(), lShape1.getPoint1(),
                                lShape1.getPoint2());
                            break;
                        default:
                            break;
                    }
                    if (isCorss) {
                        break;
                    }
                }
            }
        }

        if (isCorss) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            dispatchContactEvent(concactInfo);
            return true;
        } else  {
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 0;
                dispatchContactEvent(concactInfo);
            }
        }
        return false;
    }

    /// <summary>
    /// 线与圆形碰撞
    ///  a. 线为trigger，[且线的一个点在园内]不是真实的碰撞
    ///  b. 线为真实的碰撞（且线的一个点在园内）
    /// </summary>
    /// <returns><c>true</c>, if check line and circle was solved, <c>false</c> otherwise.</returns>
    /// <param name="lShape1">L shape1.</param>
    /// <param name="cShape1">C shape1.</param>
    public bool checkLineAndCircle(LineShape lShape1, CircleShape cShape1) {
        // Body1 is the circle's body, which is the mover, and Body2 is the line's body. The
        // circle's centre is taken as pbody1.Pos, and only trigger circles are tested.
        PhysicsBody pbody1 = cShape1.Body;
        PhysicsBody pbody2 = lShape1.Body;
        bool isCorss = false;
        if (cShape1.IsTrigger) {

            //检查与线段的碰撞
            isCorss = PhysicsUtil.IsCircleIntersectLineSeg(pbody1.Pos, cShape1.Radius, lShape1.getPoint1(),
                lShape1.getPoint2());
        }
        // The contact and end handling here is identical to the line-rect case. The event's Body1
        // is the circle's body, even though the line is passed first.
        if (isCorss) {
            ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            dispatchContactEvent(concactInfo);
            return true;
        } else {
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 0;
                dispatchContactEvent(concactInfo);
            }
        }

        return false;
    }

    /// <summary>
    /// 矩形与圆碰撞
    /// 
    /// 1.圆作为动体，碰撞检查与角点，
    /// 
    /// </summary>
    /// <returns><c>true</c>, if check rect and circle was solved, <c>false</c> otherwise.</returns>
    /// <param name="rShape1">R shape1.</param>
    /// <param name="cShape1">C shape1.</param>
    public bool checkRectAndCircle(RectShape rShape1, CircleShape cShape1) {
        // For trigger circles, the test amounts to a rect whose sides are pushed out by the radius
        // and whose corners are rounded. A non-trigger circle never reports a new contact.
        PhysicsBody pbody1 = cShape1.Body;
        PhysicsBody pbody2 = rShape1.Body;
        bool isCorss = false;
        Vector2 tPos = pbody1.Pos;
        Vector2 tVelocity = pbody1.Velocity;
        if (cShape1.IsTrigger) {
            //增加九块，解决角部碰撞问题

            Vector2 leftBottom = rShape1.getLBottomPos();
            // hRect extends the rect by the radius to the left and right, and vRect extends it by
            // the radius below and above. Together they cover the rounded region except near the
            // corners.
            Vector2 leftBottom1 = new Vector2(leftBottom.x - cShape1.Radius, leftBottom.y);
            Vector2 leftBottom2 = new Vector2(leftBottom.x, leftBottom.y - cShape1.Radius);

            Rect hRect = new Rect(leftBottom1, new Vector2(rShape1.Width + cShape1.Radius * 2,
                rShape1.Height));

            Rect vRect = new Rect(leftBottom2, new Vector2(rShape1.Width,
                                               rShape1.Height + cShape1.Radius * 2));

            // Example: a rect with bottom-left (0,0), 2 wide and 1 tall, with r = 0.5. hRect spans
            // x -0.5..2.5 over y 0..1, and vRect spans x 0..2 over y -0.5..1.5.
            Vector3 v3 = new Vector3(tPos.x, tPos.y, 0);

            //检查是否在rect内
            if (hRect.Contains(v3) || vRect.Contains(v3)) {
                isCorss = true;
                // Jumps past the corner loop once a strip already contains the centre.
                goto DO;
            } else {
                //检查与矩形四个点的碰撞
                for (int i = 0; i < 4; i++) {
                    switch (i) {
                        case 0:
                            Vector2 pos1 = rShape1.getLBottomPos();
                            // The corner test includes the boundary: a distance exactly equal to
                            // the radius counts as contact.
                            float dis1 = Mathf.Sqrt(Mathf.Pow(tPos.x - pos1.x, 2f) + Mathf.Pow(tPos.y - pos1.y, 2));
                            if (dis1 <= cShape1.Radius) {
                                isCorss = true;
                            }
                            break;
                        case 1:
                            Vector2 pos2 = rShape1.getLTopPos();
                            float dis2 = Mathf.Sqrt(Mathf.Pow(tPos.x - pos2.x, 2f) + Mathf.Pow(tPos.y - pos2.y, 2));
                            if (dis2 <= cShape1.Radius) {
                                isCorss = true;
                            }
                            break;
                        case 2:
                            Vector2 pos3 = rShape1.getRBottomPos();
                            float dis3 = Mathf.Sqrt(Mathf.Pow(tPos.x - pos3.x, 2f) + Mathf.Pow(tPos.y - pos3.y, 2));
                            if (dis3 <= cShape1.Radius) {
                                isCorss = true;
                            }
                            break;
                        case 3:
                            Vector2 pos4 = rShape1.getRTopPos();
                            float dis4 = Mathf.Sqrt(Mathf.Pow(tPos.x - pos4.x, 2f) + Mathf.Pow(tPos.y - pos4.y, 2));
                            if (dis4 <= cShape1.Radius) {
                                isCorss = true;
                            }
                            break;
                        default:
                            break;
                    }
                    if (isCorss) {
                        break;
                    }
                }
            }

        }
        // Both the strip hit and the corner test reach this point. Type 1 goes out on a hit, and
        // otherwise an end event is sent if a contact was recorded.
        DO:
        if (isCorss) {
                ConcactInfo concactInfo = new ConcactInfo();
            concactInfo.Body1 = pbody1;
            concactInfo.Body2 = pbody2;
            concactInfo.Type = 1;
            dispatchContactEvent(concactInfo);
            return true;
        } else {
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                ConcactInfo concactInfo = new ConcactInfo();
                concactInfo.Body1 = pbody1;
                concactInfo.Body2 = pbody2;
                concactInfo.Type = 0;
                dispatchContactEvent(concactInfo);
            }
        }
        return false;
    }

    /// <summary>
    /// 通知，结算
    /// </summary>
    public void dispatchContactEvent(ConcactInfo concactInfo) {
        // The same info object goes to both sides, so pbody2's callback still sees itself as
        // Body2.
        PhysicsBody pbody1 = concactInfo.Body1;
        PhysicsBody pbody2 = concactInfo.Body2;
        // For a Type 1 event, each side that has a dispatcher either records the partner and
        // receives onContactBegin, or, if the partner was already recorded, receives
        // onContactPost. The record is added before the callback runs, so the callback already
        // sees it. A body without a dispatcher never records contacts.
        if (concactInfo.Type == 1) {
            IPhysicsEvent eventDispter = pbody1.EventDispter;
            if (eventDispter != null) {
                if (!pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                    pbody1.CollideBodys.Add(pbody2.Id, pbody2);
                    eventDispter.onContactBegin(concactInfo);
                } else {
                    eventDispter.onContactPost (concactInfo);
                }
            }
            eventDispter = pbody2.EventDispter;
            if (eventDispter != null) {
                if (!pbody2.CollideBodys.ContainsKey(pbody1.Id)) {
                    pbody2.CollideBodys.Add(pbody1.Id, pbody1);
                    eventDispter.onContactBegin(concactInfo);
                } else {
                    eventDispter.onContactPost (concactInfo);
                }
            }
        } else if (concactInfo.Type == 0) {
            // A Type 0 event ends each side independently. Only a side that has a dispatcher and a
            // record of the partner gets onContactEnd, and that record is removed afterwards. A
            // second Type 0 event for the same pair therefore does nothing.
            IPhysicsEvent eventDispter = pbody1.EventDispter;
			if (eventDispter != null && pbody1.CollideBodys.ContainsKey(pbody2.Id)) {
                //如果有碰撞信息那么，移除碰撞信息并通知
                eventDispter.onContactEnd(concactInfo);
                pbody1.CollideBodys.Remove(pbody2.Id);
            }
            eventDispter = pbody2.EventDispter;
            if (eventDispter != null && pbody2.CollideBodys.ContainsKey(pbody1.Id)) {
                eventDispter.onContactEnd(concactInfo);
                pbody2.CollideBodys.Remove(pbody1.Id);
            }
        }
    }

    /// <summary>
    /// 获取指定类型物体列表
    /// </summary>
    /// <returns>The overlap circle all.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="r">Radius.</param>
    /// <param name="categoryBit">Category bit.</param>
    public List<PhysicsBody> OverlapCircleAll(Vector2 pos, float r, int  categoryBit, int maskBit) {
        return null;
    }

    /// <summary>
    /// 判断指定矩形内是否有指定类型的物体
    /// </summary>
    /// <returns><c>true</c>, if rect was overlaped, <c>false</c> otherwise.</returns>
    /// <param name="rect">Rect.</param>
    /// <param name="categoryBit">Category bit.</param>
    public bool OverlapRect (Rect rect, int categoryBit, int maskBit) {

        return false;
    }

    /// <summary>
    /// 使用射线探测
    /// </summary>
    /// <returns><c>true</c>, if test was rayed, <c>false</c> otherwise.</returns>
    /// <param name="fo">From.</param>
    /// <param name="to">To.</param>
    /// <param name="filterCateg">Filter categ.</param>
    public bool RayTest(Vector2 fo, Vector2 to, int filterCateg) {

        return false;
    }
}
