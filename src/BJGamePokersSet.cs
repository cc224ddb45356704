/*
 * Lays out and tracks the cards of one blackjack hand in a Unity UI, as one row or, after a split,
 * two rows (line1Pokers and line2Pokers). Dealt cards come in through bufferPokers, which deals at
 * once when no deal animation is running and otherwise queues the card with its row index;
 * pokerAnimationDone then releases the next queued card after a short coroutine delay. Each placed
 * card adds to a running PokerPoint total for its row, and an ace counter per row decides whether
 * an ace counts as 1 or 11. updateShowPoint sends both totals to the point displays, other calls
 * mask, scale, flag or fly back rows, and cleanPokers resets all of this state for the next round.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Holds two running values for a card or a row: atype counts every ace as 1, and btype counts the
/// first ace of a row as 11 (see TwoAPoint).
/// </summary>
public struct PokerPoint {
    public int atype;
    public int btype;
}

//------------------------------ 扑克组 ---------------------------------------
public class BJGamePokersSet : MonoBehaviour {
    /// <summary>
    /// Start sets this, so it refers to the most recently started instance.
    /// </summary>
    public static BJGamePokersSet intance = null;
    private Vector3 evenStartPos = new Vector3(-36, -5, 0);

    private Vector3 oddStartPos = new Vector3(-52, -5, 0);
    public int pos = -1;

    public Transform pokerParent;

    public ArrayList line1Pokers = new ArrayList();
    public ArrayList line2Pokers = new ArrayList();
    /// <summary>
    /// spacing is the x step used while dealing; SplitSpacing is the wider step used when
    /// createPokers rebuilds two rows at once; offsetX is the x base for card positions and flags.
    /// </summary>
    int spacing = 15;
    int SplitSpacing = 28;
    int offsetX = -13;

    /// <summary>
    /// singleLineY is the row y in one-row mode and the base from which createPokers derives the y
    /// of two split rows.
    /// </summary>
    int singleLineY = -15;
    int doubleLineY1 = -40;
    int doubleLineY2 = 22;

    GameObject doubleSprite;
    public GameObject flag1;
    public GameObject flag2;

    public GameObject point1;
    public GameObject point2;

    public bool isBanker;
    public bool isLastBackground;

    /// <summary>
    /// Running totals for row 1 and row 2. Only addPokerPoint/TwoAPoint add to them, and
    /// splitPokers and cleanPokers zero them.
    /// </summary>
    private PokerPoint line1TotalPoint;
    private PokerPoint line2TotalPoint;

    /// <summary>
    /// Count of aces added to each row so far. Once a count reaches 2, TwoAPoint adds later aces to
    /// btype as 1.
    /// </summary>
    private int flagline1;
    private int flagline2;

    /// <summary>
    /// The 1-based row that the next dealt card goes to, set from splitIndex + 1 in addPoker.
    /// </summary>
    public int currentLineCount = 1;
    /// <summary>
    /// Holds 1 while the hand is one row and 2 after a split or a two-part createPokers; addPoker,
    /// showFlag, BgPokerAnimation and lookPokerAnim branch on it.
    /// </summary>
    int currentLinePokersCount = 1;
    /// <summary>
    /// y of each split row. They stay -1 until splitPokers or a two-part createPokers sets them.
    /// </summary>
    int line1PosY = -1;
    int line2PosY = -1;

    bool _isAnimation;
    /// <summary>
    /// Two parallel queues: entry n of dealPokerBuffer is a card id and entry n of splitIndexBuffer
    /// is its row (0 or 1). They are always added to and removed from together, so their indexes
    /// stay matched.
    /// </summary>
    public ArrayList dealPokerBuffer = new ArrayList();
    public ArrayList splitIndexBuffer = new ArrayList();
    public int _currentPokerTypeIndex;

    /// <summary>
    /// Only the setter logging and the reset in cleanPokers touch this value here.
    /// </summary>
    public int currentPokerTypeIndex
    {
        get { return _currentPokerTypeIndex; }
        set {
            _currentPokerTypeIndex = value;
            Debuger.Log("_currentPokerTypeIndex==>" + _currentPokerTypeIndex);
        }
    }

    bool isAnimation {
        get { return _isAnimation; }
        set {
            _isAnimation = value;
        }
    }

    private bool isline2ChangeSmall = false;

    /// <summary>
    /// Hides both point displays and both result flags, including the flags' parent, until cards or
    /// results are shown.
    /// </summary>
    void Start()
    {
        point1.SetActive(false);
        point2.SetActive(false);

        flag1.transform.parent.gameObject.SetActive(false);

        flag1.SetActive(false);
        flag2.SetActive(false);

        intance = this;
    }

    /// <summary>
    /// When no animation is running, the flag is set and the oldest queued card is dealt. That is
    /// the new card when the queue was empty; otherwise the new card waits behind older ones. While
    /// an animation runs, the card is only queued, and pokerAnimationDone later releases it. Both
    /// branches hold the lock on dealPokerBuffer, which guards both queues.
    /// </summary>
    public void bufferPokers(string pokerIndex, int splitIndex,int cardtype=0)
    {
        Debuger.Log("isAnimation="+ isAnimation);
        lock (dealPokerBuffer) {
            if (!isAnimation) {
                isAnimation = true;
                dealPokerBuffer.Add(pokerIndex);
                splitIndexBuffer.Add(splitIndex);
                string currentPokerIndex = dealPokerBuffer[0].ToString();
                int cSplit = (int)splitIndexBuffer[0];

                addPoker(currentPokerIndex, cSplit);
                dealPokerBuffer.RemoveAt(0);
                splitIndexBuffer.RemoveAt(0);
            } else {
                dealPokerBuffer.Add(pokerIndex);
                splitIndexBuffer.Add(splitIndex);
            }
        }
    }

    /// <summary>
    /// Takes the front card off both queues and deals it through delayAddpoker. An empty queue
    /// leaves nothing to do. The entry is removed right away, while the coroutine deals it later.
    /// </summary>
    public void popPokerAnimation()
    {
        if (dealPokerBuffer.Count == 0 || splitIndexBuffer.Count == 0) {
            return;
        }
        string currentPokerIndex = dealPokerBuffer[0].ToString();
        int cSplit = (int)splitIndexBuffer[0];


        StartCoroutine(delayAddpoker(currentPokerIndex, cSplit));


        dealPokerBuffer.RemoveAt(0);
        splitIndexBuffer.RemoveAt(0);
    }

    /// <summary>
    /// Usually waits 0.5 s before dealing. Right after a split it waits only one frame, then clears
    /// isSplit so that later cards get the normal delay again.
    /// </summary>
    IEnumerator delayAddpoker(string pokerIndex, int splitIndex)
    {
        if (isSplit == false) {
            yield return new WaitForSeconds(0.5f);
            addPoker(pokerIndex, splitIndex);
        } else {
            yield return null;
            addPoker(pokerIndex, splitIndex);
            isSplit = false;
        }
    }


    /// <summary>
    /// Runs under the same lock as bufferPokers: it clears the animation flag and starts the next
    /// queued card, if one is waiting.
    /// </summary>
    public void pokerAnimationDone()
    {
        lock (dealPokerBuffer) {
            isAnimation = false;
            popPokerAnimation();
        }
    }

    //隐藏发牌动画
    public void hideIsAnimotion()
    {
        isAnimation = false;
    }


    //创建牌
    public void createPokers(Hashtable htable)
    {
        // Rebuilds a hand from a table of card id lists without deal animations. With "Part2" two
        // split rows are built; with only "Part1" one row is built; with neither, only the point
        // displays are refreshed. Each entry must be a string id that has a "pokersPrefab/poker_"
        // prefab.
        Vector3 tempPos = gameObject.transform.localPosition;


        if (htable.ContainsKey("Part2")) {
            // Row y values become -15 + 45 = 30 and -15 - 35 = -50, and the point displays go to y
            // 15 and -75. Both use point1's x, so they line up.
            line1PosY = singleLineY + 45;
            line2PosY = singleLineY - 35;


            point1.transform.localPosition = new Vector3(point1.transform.localPosition.x, 15, 0);
            point2.transform.localPosition = new Vector3(point1.transform.localPosition.x, -75, 0);


            currentLinePokersCount = 2;

            createPokerLine((ArrayList)htable["Part1"], 1);
            createPokerLine((ArrayList)htable["Part2"], 2);

        } else if (htable.ContainsKey("Part1")) {
            ArrayList pokers = (ArrayList)htable["Part1"];


            // Before each card is added, the cards already placed move left by spacing, and the
            // new one lands at offsetX + count * spacing + 12. Cards therefore end up 30 apart,
            // centred on x = -1: three cards sit at -31, -1 and 29.
            foreach (string poker in pokers) {
                offsetLine1(false);
                GameObject pokerObj = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + poker, typeof(GameObject)));
                pokerObj.transform.SetParent(pokerParent);
                pokerObj.transform.localScale = new Vector3(1, 1, 1);
                pokerObj.GetComponent<BJGamePoker>().stayPos(new Vector3(offsetX + line1Pokers.Count * spacing + 12, singleLineY, 0), gameObject, poker);
                line1Pokers.Add(pokerObj);
                addPokerPoint(1, poker);

                // Only the last card decides the flag, so a face-down "b" counts only when it is
                // the final card of the row.
                if (poker.Equals("b")) {
                    isLastBackground = true;
                } else {
                    isLastBackground = false;
                }
            }
            Debuger.Log("isLastBackground="+ isLastBackground);

        }
        updateShowPoint();
    }

    /// <summary>
    /// Places each card of the list at offsetX + count * SplitSpacing on the chosen row's y, with
    /// no shift of earlier cards. For example, three cards sit at -13, 15 and 43. Index values
    /// other than 1 and 2 place nothing.
    /// </summary>
    public void createPokerLine(ArrayList pokersList, int index)
    {
        Vector3 tempPos = gameObject.transform.localPosition;

        foreach (string poker in pokersList) {
            if (index == 1) {
                GameObject pokerObj = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + poker, typeof(GameObject)));
                pokerObj.transform.SetParent(pokerParent);
                pokerObj.transform.localScale = new Vector3(1, 1, 1);
                pokerObj.GetComponent<BJGamePoker>().stayPos(new Vector3(offsetX + line1Pokers.Count * SplitSpacing, line1PosY, 0), gameObject, poker);
                line1Pokers.Add(pokerObj);
                addPokerPoint(1, poker);
            } else if (index == 2) {
                GameObject pokerObj = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + poker, typeof(GameObject)));
                pokerObj.transform.SetParent(pokerParent);
                pokerObj.transform.localScale = new Vector3(1, 1, 1);
                pokerObj.GetComponent<BJGamePoker>().stayPos(new Vector3(offsetX + line2Pokers.Count * SplitSpacing, line2PosY, 0), gameObject, poker);
                line2Pokers.Add(pokerObj);
                addPokerPoint(2, poker);
            }
        }
    }

    /// <summary>
    /// Reveals the last card of row 1 as the given id and adds its points. Setting isBanker makes
    /// the next addPoker skip the flip-and-replace branch.
    /// </summary>
    public void showSecondBanker(string secondPokerIndex)
    {
        ((GameObject)line1Pokers[line1Pokers.Count - 1]).GetComponent<BJGamePoker>().showCard(secondPokerIndex);
        addPokerPoint(1, secondPokerIndex);
        isBanker = true;
    }

    //把没用的牌变灰
    public void lightPoker(int split)
    {
        showAll();
        if (split == 0) {
            darkLine2();
        } else if (split == 1) {
            darkLine1();
        }
    }


    //控制牌的大小
    public void controlCardScale(int split, bool isZoom = false)
    {
        if (split == 0) {
            if (isZoom) {
                //显示第一排大的
                int i;
                for (i = 0; i < line1Pokers.Count; i++) {
                    ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().bigCard();
                }
                for (i = 0; i < line2Pokers.Count; i++) {
                    if (i == 0) {
                        Vector3 cardPos = ((GameObject)line2Pokers[i]).transform.localPosition;
                        ((GameObject)line2Pokers[0]).transform.localPosition = new Vector3(cardPos.x+8, cardPos.y, cardPos.z);
                    } else if (i > 0) {
                        Vector3 prevPos = ((GameObject)line2Pokers[i - 1]).transform.localPosition;
                        ((GameObject)line2Pokers[i]).transform.localPosition = new Vector3(prevPos.x + 15, prevPos.y, prevPos.z - 1);
                    }
                    ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().smallCard();
                }
                smallCard(flag2);
                bigCard(flag1);
                isline2ChangeSmall = true;
            }
        } else if (split == 1) {
            if (isline2ChangeSmall) {
                //显示第二排大的
                int i;
                for (i = 0; i < line2Pokers.Count; i++) {
                    ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().bigCard();

                    if (i == 0) {
                        Vector3 cardPos = ((GameObject)line2Pokers[i]).transform.localPosition;
                        ((GameObject)line2Pokers[0]).transform.localPosition = new Vector3(cardPos.x - 8, cardPos.y, cardPos.z);
                    } else if (i > 0) {
                        Vector3 prevPos = ((GameObject)line2Pokers[i - 1]).transform.localPosition;
                        ((GameObject)line2Pokers[i]).transform.localPosition = new Vector3(prevPos.x + 24, prevPos.y, prevPos.z - 1);
                    }
                }
            }
            //显示第一排小的
            for (int i = 0; i < line1Pokers.Count; i++) {
                ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().smallCard();
                // Each later card is then placed 15 right of its predecessor, so the net result
                // with more than three cards is that the first card moves 23 right (15 + 8) and
                // the rest follow 15 apart. With three or fewer, the first card moves only 8.
                if (line1Pokers.Count > 3) {
                    ((GameObject)line1Pokers[i]).transform.localPosition = ((GameObject)line1Pokers[i]).transform.localPosition + new Vector3(15, 0, 0);
                }
                if (i == 0) {
                    Vector3 cardPos = ((GameObject)line1Pokers[i]).transform.localPosition;
                    ((GameObject)line1Pokers[0]).transform.localPosition = new Vector3(cardPos.x + 8, cardPos.y, cardPos.z);
                } else if (i > 0) {
                    Vector3 prevPos = ((GameObject)line1Pokers[i - 1]).transform.localPosition;
                    ((GameObject)line1Pokers[i]).transform.localPosition = new Vector3(prevPos.x + 15, prevPos.y, prevPos.z - 1);
                }
            }

            smallCard(flag1);
            bigCard(flag2);
        }
    }


    /// <summary>
    /// Tweens the object to half scale over 0.01 s. bigCard tweens it back to full scale.
    /// </summary>
    void smallCard(GameObject obj)
    {
        Debuger.LogError("分牌后缩小后操作的点数");
        SC_Tween.DOScale(obj.transform, new Vector3(0.5f, 0.5f, 0.5f), 0.01f);
    }
    public void bigCard(GameObject obj)
    {
        SC_Tween.DOScale(obj.transform, Vector3.one, 0.01f);
    }

    /// <summary>
    /// Deals one animated card into the row picked by splitIndex (0 is row 1, 1 is row 2). It also
    /// masks the other row and refreshes the point displays. Every new card starts at 0.01 scale
    /// and dealA moves it to its target.
    /// </summary>
    public void addPoker(string pokerIndex, int splitIndex)
    {

        lightPoker(splitIndex);
        Vector3 tempPos = gameObject.transform.localPosition;

        currentLineCount = splitIndex + 1;


        // In one-row mode, the earlier cards shift left by spacing and the new card targets
        // offsetX + count * spacing, with count already including it. For example, the third card
        // aims at -13 + 45 = 32.
        if (currentLinePokersCount == 1) {
            if (!isLastBackground) {
                offsetLine1();
                GameObject nP1 = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + pokerIndex, typeof(GameObject)));
                nP1.transform.SetParent(pokerParent);
                nP1.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                line1Pokers.Add(nP1);
                nP1.GetComponent<BJGamePoker>().dealA(new Vector3(offsetX + line1Pokers.Count * spacing, singleLineY, 0), gameObject, pokerIndex);
                addPokerPoint(1, pokerIndex);
                Debuger.Log("line1Pokers.count1="+ line1Pokers.Count);
            } else if (!isBanker) {
                if (line1Pokers.Count == 0) { return; }
                GameObject addPoker = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + pokerIndex, typeof(GameObject)));
                addPoker.transform.SetParent(pokerParent);
                addPoker.transform.localScale = Vector3.one;
                // The replacement starts hidden at the face-down card's position, so it shows only
                // once that card has turned away.
                addPoker.transform.localPosition = ((GameObject)line1Pokers[line1Pokers.Count - 1]).transform.localPosition;
                addPoker.SetActive(false);
                GameObject beiPoker = (GameObject)line1Pokers[line1Pokers.Count - 1];
                SC_Tween.DOLocalRotate(beiPoker.transform, new Vector3(0, -120, 0), 0.2f, RotateMode.Fast).OnComplete(() => {
                    Destroy(beiPoker);
                    beiPoker = null;

                    addPoker.SetActive(true);
                    line1Pokers.RemoveAt(line1Pokers.Count - 1);
                    line1Pokers.Add(addPoker);


                    ((GameObject)line1Pokers[line1Pokers.Count - 1]).GetComponent<BJGamePoker>().showCard(pokerIndex);
                    ((GameObject)line1Pokers[line1Pokers.Count - 1]).GetComponent<BJGamePoker>().callDone(gameObject);
                });


                addPokerPoint(1, pokerIndex);
                isBanker = false;

            }


            if (pokerIndex.Equals("b")) {

                // With one or two cards in row 1 and a first card worth 10 (btype 10), a dealt
                // face-down card plays the peek effect after 1 s.
                if (line1Pokers.Count > 0 && line1Pokers.Count < 3) {
                                        string firstPokerID = ((GameObject)line1Pokers[0]).GetComponent<BJGamePoker>().pokerID;
                                        int point = getPokerPoint(firstPokerID).btype;
                    if (point == 10) {
                        Invoke("lookPokerAnim", 1f);
                    }
                }
                isLastBackground = true;
                // BgPokerAnimation also runs 4 s later, whatever the first card is, but it plays
                // only while BJGameSelfManager.isSalfty is true.
                Invoke("BgPokerAnimation", 4f);

            } else {
                isLastBackground = false;
            }

        } else if (currentLinePokersCount == 2) {
            // In split mode, a row holding exactly one card keeps that card in place. Right after
            // a split, the new card therefore targets offsetX + 2 * spacing = 17 and the split
            // card stays put.
            if (currentLineCount == 1) {
                if (line1Pokers.Count != 1) {
                    offsetLine1();
                }

                GameObject nP1 = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + pokerIndex, typeof(GameObject)));
                nP1.transform.SetParent(pokerParent);
                nP1.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                line1Pokers.Add(nP1);
                nP1.GetComponent<BJGamePoker>().dealA(new Vector3(offsetX + line1Pokers.Count * spacing, line1PosY, 0), gameObject, pokerIndex);
                addPokerPoint(1, pokerIndex);
            } else if (currentLineCount == 2) {
                if (line2Pokers.Count != 1) {
                    offsetLine2();
                }

                GameObject nP2 = (GameObject)Instantiate(Resources.Load("pokersPrefab/poker_" + pokerIndex, typeof(GameObject)));
                nP2.transform.SetParent(pokerParent);
                nP2.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                line2Pokers.Add(nP2);
                nP2.GetComponent<BJGamePoker>().dealA(new Vector3(offsetX + line2Pokers.Count * spacing, line2PosY, 0), gameObject, pokerIndex);
                addPokerPoint(2, pokerIndex);
            }
        }

        updateShowPoint();
    }

    /// <summary>
    /// Plays the peek effect only in one-row mode and while the isSalfty flag is true, then clears
    /// that flag so it plays once.
    /// </summary>
    public void BgPokerAnimation()
    {
        if (currentLinePokersCount == 1 && BJGameSelfManager.isSalfty) {
            //背景翻牌动画   
            lookPokerAnim();
            BJGameSelfManager.isSalfty = false;
        }
    }

    /// <summary>
    /// Hides the last card of row 1 and plays the lookPokerPrefab effect 10 units above that card's
    /// anchored position. The effect's end callback shows the card again and destroys the effect.
    /// Row 1 must hold at least one card here.
    /// </summary>
    public void lookPokerAnim()
    {
        if (currentLinePokersCount == 1) {

            //增加背景牌翻牌
            GameObject bgPoker = ((GameObject)line1Pokers[line1Pokers.Count-1]).gameObject;
            Vector2 tweenPostion = bgPoker.GetComponent<RectTransform>().anchoredPosition;
            GameObject lookPokerObj = Instantiate(Resources.Load("lookPokerPrefab")) as GameObject;
            lookPokerObj.transform.parent = pokerParent;
            lookPokerObj.transform.localScale = Vector3.one;
            lookPokerObj.transform.localPosition = new Vector3(tweenPostion.x, tweenPostion.y + 10);

            bgPoker.SetActive(false);

            lookPokerObj.GetComponent<GifTexture>()._playEndBack = (GameObject obj) => {
                if (bgPoker != null) {
                    bgPoker.SetActive(true);
                }
                if(lookPokerObj != null) {
                    Destroy(lookPokerObj);
                    lookPokerObj = null;
                }
            };
        }
    }

    /// <summary>
    /// Moves every card of row 1 left by spacing: through an animated offsetMove by default, or by
    /// setting localPosition at once when isAnimation is false (createPokers uses that).
    /// </summary>
    public void offsetLine1(bool isAnimation = true)
    {
        for (int i = 0; i < line1Pokers.Count; i++) {
            if (isAnimation) {
                ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().offsetMove(-spacing);
            } else {
                Vector3 temPos = ((GameObject)line1Pokers[i]).transform.localPosition;
                ((GameObject)line1Pokers[i]).transform.localPosition = new Vector3(temPos.x - spacing, temPos.y, temPos.z);
            }
        }
    }


    /// <summary>
    /// Same as offsetLine1 for row 2, except that the instant path also resets z to 0.
    /// </summary>
    public void offsetLine2(bool isAnimation = true)
    {
        for (int i = 0; i < line2Pokers.Count; i++) {
            if (isAnimation) {
                ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().offsetMove(-spacing);
            } else {
                Vector3 temPos = ((GameObject)line2Pokers[i]).transform.localPosition;
                ((GameObject)line2Pokers[i]).transform.localPosition = new Vector3(temPos.x - spacing, temPos.y, 0);
            }
        }
    }

    /// <summary>
    /// Set by splitPokers so that the first queued card after a split is dealt after one frame
    /// instead of 0.5 s.
    /// </summary>
    public bool isSplit = false;
    /// <summary>
    /// Moves the second card of row 1 into a new row 2, 35 below the first card, and moves the
    /// first card 45 up. It then recomputes both totals from one card each and deals p2Index to row
    /// 2 and p1Index to row 1 through the queue. With fewer than two cards in row 1 the indexing
    /// throws; the catch logs it, with isSplit already set.
    /// </summary>
    public void splitPokers(string p1Index, string p2Index)
    {
        try {
            isSplit = true;
            if (flagline1 == 2) {
                flagline1 = 1;
                flagline2 = 0;
            }

            GameObject line2Pokers_0 = (GameObject)line1Pokers[1];  //第二行第一张牌
            GameObject line1Pokers_0 = (GameObject)line1Pokers[0];  //第一行第一张牌

            line2Pokers.Add(line2Pokers_0);

            line2Pokers_0.GetComponent<BJGamePoker>().splitMove(new Vector3(line1Pokers_0.transform.localPosition.x, line1Pokers_0.transform.localPosition.y - 35, 0));
            line2Pokers_0.GetComponent<BJGamePoker>().smallCard();
            line1Pokers_0.GetComponent<BJGamePoker>().splitMove(new Vector3(line1Pokers_0.transform.localPosition.x, line1Pokers_0.transform.localPosition.y + 45, 0));


            line1Pokers.Remove(line2Pokers_0);

            currentLinePokersCount = 2;
            currentLineCount = 1;
            // Row y values are taken from the first card's position before its splitMove finishes,
            // so they match the targets given to splitMove above.
            line1PosY = (int)line1Pokers_0.transform.localPosition.y + 45;
            line2PosY = (int)line1Pokers_0.transform.localPosition.y - 35;

            point1.SetActive(true);
            point2.SetActive(true);

            point1.GetComponent<BJGamePokerPoint>().move(new Vector3(point1.transform.localPosition.x, 15, 0));
            point2.GetComponent<BJGamePokerPoint>().move(new Vector3(point1.transform.localPosition.x, -75, 0));

            // Totals and ace counters are cleared before the two remaining cards are added back.
            // For a pair of eights, each row then shows 8.
            line1TotalPoint.atype = 0;
            line1TotalPoint.btype = 0;
            line2TotalPoint.atype = 0;
            line2TotalPoint.btype = 0;

            flagline1 = 0;
            flagline2 = 0;

            addPokerPoint(1, line1Pokers_0.GetComponent<BJGamePoker>().pokerID);
            addPokerPoint(2, line2Pokers_0.GetComponent<BJGamePoker>().pokerID);

            updateShowPoint();

            // If nothing is animating, the row 2 card is dealt at once. The row 1 card waits in
            // the queue and follows after the one-frame split delay.
            bufferPokers(p2Index, 1);
            bufferPokers(p1Index, 0);
        } catch (Exception e) {
            Debuger.LogError(e);
        }
    }

    public void darkAll()
    {
        darkLine1();
        darkLine2();
    }

    //把第一行牌变灰
    public void darkLine1()
    {
        for (int i = 0; i < line1Pokers.Count; i++) {
            ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().maskAppear();
        }
    }


    //把第二行的牌变灰
    public void darkLine2()
    {
        for (int i = 0; i < line2Pokers.Count; i++) {
            ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().maskAppear();
        }
    }

    //全部的牌变亮
    public void showAll()
    {
        // Entries are null-checked here, unlike in the other loops over the rows.
        for (int i = 0; i < line2Pokers.Count; i++) {
            if ((GameObject)line2Pokers[i] != null) {
                ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().maskDisappear();
            }
            
        }
        for (int i = 0; i < line1Pokers.Count; i++) {
            if ((GameObject)line1Pokers[i] != null) {
                ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().maskDisappear();

            }
        }
    }

    //牌归位
    public void pokerFlyBack(int lineIndex = 2)
    {
        if (lineIndex == 0) {
            for (int i = 0; i < line1Pokers.Count; i++) {
                GameObject pokerObj = (GameObject)line1Pokers[i];
                FrameDelayCall.Add(new FrameDelayCall.DelayCall(pokerObj.GetComponent<BJGamePoker>().moveGone), i * 15, pokerObj.GetComponent<BJGamePoker>());
            }
            point1.SetActive(false);
        } else if (lineIndex == 1) {
            for (int i = 0; i < line2Pokers.Count; i++) {
                GameObject pokerObj = (GameObject)line2Pokers[i];
                FrameDelayCall.Add(new FrameDelayCall.DelayCall(pokerObj.GetComponent<BJGamePoker>().moveGone), i * 15, pokerObj.GetComponent<BJGamePoker>());
            }
            point2.SetActive(false);
        } else if (lineIndex == 2) {
            // k runs on across both rows, so row 2 continues the stagger after row 1. For example,
            // three and two cards get delays 0, 15, 30, 45 and 60.
            int k = 0;
            for (int i = 0; i < line1Pokers.Count; i++) {
                GameObject pokerObj = (GameObject)line1Pokers[i];
                FrameDelayCall.Add(new FrameDelayCall.DelayCall(pokerObj.GetComponent<BJGamePoker>().moveGone), k * 15, pokerObj.GetComponent<BJGamePoker>());
                k++;
            }
            point1.SetActive(false);

            for (int i = 0; i < line2Pokers.Count; i++) {
                GameObject pokerObj = (GameObject)line2Pokers[i];
                FrameDelayCall.Add(new FrameDelayCall.DelayCall(pokerObj.GetComponent<BJGamePoker>().moveGone), k * 15, pokerObj.GetComponent<BJGamePoker>());
                k++;
            }
            point2.SetActive(false);
        }
        if (doubleSprite != null) {
            Destroy(doubleSprite);
        }
    }

    /// <summary>
    /// Like lightPoker, but it also unmasks the chosen row. 0 keeps row 1 lit; any other value
    /// keeps row 2 lit.
    /// </summary>
    public void showSelectLine(int lineIndex)
    {
        if (lineIndex == 0) { //第一行可用
            for (int i = 0; i < line2Pokers.Count; i++) {
                ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().maskAppear();
            }

            for (int i = 0; i < line1Pokers.Count; i++) {
                ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().maskDisappear();
            }
        } else {                   //第二行可用
            for (int i = 0; i < line2Pokers.Count; i++) {
                ((GameObject)line2Pokers[i]).GetComponent<BJGamePoker>().maskDisappear();
            }

            for (int i = 0; i < line1Pokers.Count; i++) {
                ((GameObject)line1Pokers[i]).GetComponent<BJGamePoker>().maskAppear();
            }
        }
    }

    //清理扑克牌
    public void cleanPokers()
    {
        for (int i = 0; i < line2Pokers.Count; i++) {
            GameObject tempObj = line2Pokers[i] as GameObject;
            if (tempObj != null) {
                Destroy(tempObj, 0.5f);
                tempObj = null;
            }
        }
        for (int i = 0; i < line1Pokers.Count; i++) {
            GameObject tempObj = line1Pokers[i] as GameObject;
            if (tempObj != null) {
                Destroy(tempObj, 0.5f);
                tempObj = null;
            }
        }

        // After 0.5 s, every child still under pokerParent is destroyed as well. That includes
        // peek effects and anything else parented there.
        FrameDelayCall.AddTime(new FrameDelayCall.DelayCall(delegate {
            if (pokerParent != null) {
                //清除牌点数小图集
                int childCount = pokerParent.childCount;
                for (int i = 0; i < childCount; i++) {
                    Destroy(pokerParent.GetChild(i).gameObject);
                }
            }
        }), 0.5f);

        line2Pokers.Clear();
        line1Pokers.Clear();

        currentLinePokersCount = 1;
        currentLineCount = 1;

        line1TotalPoint.atype = 0;
        line1TotalPoint.btype = 0;
        line2TotalPoint.atype = 0;
        line2TotalPoint.btype = 0;


        flagline1 = 0;
        flagline2 = 0;

        // The point displays go back to (0, -40) and full scale, and the flags back to full scale,
        // undoing splitPokers and controlCardScale.
        point1.transform.localPosition = new Vector3(0, -40, 0);
        point2.transform.localPosition = new Vector3(0, -40, 0);

        point1.GetComponent<BJGamePokerPoint>().bigCard();
        point2.GetComponent<BJGamePokerPoint>().bigCard();

        point1.SetActive(false);
        point2.SetActive(false);

        flag1.transform.parent.gameObject.SetActive(false);
        bigCard(flag1);
        bigCard(flag2);
        flag1.SetActive(false);
        flag2.SetActive(false);
        // The pending deal queue, the animation flag and the face-down mark are reset here, so that
        // no card from the old round gets dealt into the next one, nor its first card turned over one.
        dealPokerBuffer.Clear();
        splitIndexBuffer.Clear();

        isAnimation = false;
        isLastBackground = false;
        currentPokerTypeIndex = 0;

        if (doubleSprite != null) {
            Destroy(doubleSprite);
            doubleSprite = null;
        }
        isline2ChangeSmall = false;

        // Runs after the Destroy calls above. Objects queued for destruction are removed only at
        // the end of the frame, and the delayed ones after 0.5 s.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Instantiates the BJGameDoubleTitle prefab under this object at (0, -60). cleanPokers and
    /// pokerFlyBack destroy it.
    /// </summary>
    public void showDouble()
    {
        doubleSprite = (GameObject)Instantiate(Resources.Load("BJGameDoubleTitle"));
        doubleSprite.transform.SetParent(transform);
        doubleSprite.transform.localScale = Vector3.one;
        doubleSprite.transform.localPosition = Vector3.zero;
        doubleSprite.transform.localPosition = new Vector3(0, -60, 0);
    }

    /// <summary>
    /// Type ids 0 and 2 show no flag. Otherwise, the flag for the given row is placed at x =
    /// offsetX + 13 = 0 and that row's point display is hidden. For example, after a two-part
    /// createPokers, flag1 goes to y 30 + 6 = 36 and flag2 to y -50 + 9 = -41.
    /// </summary>
    public void showFlag(int _typeId = 0, int split = 0)
    {
        if (_typeId == 0 || _typeId == 2) {
            return;
        }
        flag1.transform.parent.gameObject.SetActive(true);

        if (currentLinePokersCount == 1) {
            flag1.GetComponent<BJGamePokerFlag>().showFlag(_typeId);
            flag1.transform.localPosition = new Vector3(offsetX + 13, -5, 0);
            flag1.SetActive(true);
            point1.SetActive(false);
        } else if (currentLinePokersCount == 2) {
            if (split == 0) {
                flag1.GetComponent<BJGamePokerFlag>().showFlag(_typeId);
                flag1.transform.localPosition = new Vector3(offsetX + 13, line1PosY + 6, 0);
                flag1.SetActive(true);
                point1.SetActive(false);
            } else if (split == 1) {
                flag2.GetComponent<BJGamePokerFlag>().showFlag(_typeId);
                flag2.transform.localPosition = new Vector3(offsetX + 13, line2PosY + 9, 0);
                flag2.SetActive(true);
                point2.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Point 1 is shown only when row 1 has cards and its ace-as-1 total is at most 21. Point 2 is
    /// shown whenever row 2 has cards. Neither is hidden here, and both displays always receive
    /// their current totals.
    /// </summary>
    void updateShowPoint()
    {
        if (line1Pokers.Count != 0) {
            if (line1TotalPoint.atype <= 21) {
                point1.SetActive(true);
            }
        }
        point1.GetComponent<BJGamePokerPoint>().showPokerPoint(line1TotalPoint);

        if (line2Pokers.Count != 0) {
            point2.SetActive(true);
        }

        point2.GetComponent<BJGamePokerPoint>().showPokerPoint(line2TotalPoint);
    }


    /// <summary>
    /// Adds the card's ace-as-1 value to atype directly. TwoAPoint adds the btype part, so the
    /// order of calls within a row matters.
    /// </summary>
    private void addPokerPoint(int index, string pokerIndex)
    {
        if (index == 1) {
            PokerPoint ppFirst = getPokerPoint(pokerIndex);
            line1TotalPoint.atype += ppFirst.atype;
            TwoAPoint("line1TotalPoint", ppFirst);
        } else {
            PokerPoint ppSecond = getPokerPoint(pokerIndex);
            line2TotalPoint.atype += ppSecond.atype;
            TwoAPoint("line2TotalPoint", ppSecond);
        }
    }

    /// <summary>
    /// 获取两点的点数    显示两点或一点    flagline1>=2 显示两点
    /// </summary> 
    private void TwoAPoint(string lineName, PokerPoint cardPoint)
    {
        if (lineName.Equals("line2TotalPoint")) {
            if (cardPoint.btype == 11) {
                flagline2 += 1;
            }
            line2TotalPoint.btype += flagline2 >= 2 ? cardPoint.atype : cardPoint.btype;
        } else {
            if (cardPoint.btype == 11) {
                flagline1 += 1;
            }
            line1TotalPoint.btype += flagline1 >= 2 ? cardPoint.atype : cardPoint.btype;
        }
    }

    /// <summary>
    /// Reads the rank from the id's text after its first character: "1" is an ace (1 and 11), "2"
    /// to "9" count their face value, and "T", "J", "Q" and "K" count 10. Any other rank text
    /// leaves both values 0.
    /// </summary>
    private PokerPoint getPokerPoint(string pokerStr)
    {
        string point = pokerStr.Substring(1);
        PokerPoint pp;
        pp.atype = 0;
        pp.btype = 0;

        if (point.Equals("1")) {
            pp.atype = 1;
            pp.btype = 11;
        } else if (point.Equals("2")) {
            pp.atype = 2;
            pp.btype = 2;
        } else if (point.Equals("3")) {
            pp.atype = 3;
            pp.btype = 3;
        } else if (point.Equals("4")) {
            pp.atype = 4;
            pp.btype = 4;
        } else if (point.Equals("5")) {
            pp.atype = 5;
            pp.btype = 5;
        } else if (point.Equals("6")) {
            pp.atype = 6;
            pp.btype = 6;
        } else if (point.Equals("7")) {
            pp.atype = 7;
            pp.btype = 7;
        } else if (point.Equals("8")) {
            pp.atype = 8;
            pp.btype = 8;
        } else if (point.Equals("9")) {
            pp.atype = 9;
            pp.btype = 9;
        } else if (point.Equals("T")) {
            pp.atype = 10;
            pp.btype = 10;
        } else if (point.Equals("J")) {
            pp.atype = 10;
            pp.btype = 10;
        } else if (point.Equals("Q")) {
            pp.atype = 10;
            pp.btype = 10;
        } else if (point.Equals("K")) {
            pp.atype = 10;
            pp.btype = 10;
        }
        return pp;
    }
}
