using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;

[RequireComponent(typeof(UISprite))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/GameEmoAnimation")]
public class GameEmoAnimation : MonoBehaviour {

	public delegate void AnimationDone( int index );

	public AnimationDone animationDone;
	
    public int mFPS = 30;
    public string mPrefix = "";
    public bool mLoop = true;
    public int seatPos = -1;
    private int mMaxFrame = 70;
	
	public int frameCount;

	readonly List<string> mSpriteNames = new List<string>();
	
	int mIndex = 0;
	float mDelta = 0f;
	UISprite mSprite;
	bool mActive = true;

	public int frames { get { return mSpriteNames.Count; } }
	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
	
	/// <summary>
	/// Animation is looping if this value is 'true'.
	/// </summary>
	
	public bool loop { get { return mLoop; } set { mLoop = value; } }
	
	/// <summary>
	/// Returns whether the animation is still playing. Always 'true' when looping.
	/// </summary>
	
	public bool isPlaying {get { return mActive; } }
	
	void Start ()
	{
		RebuildSpriteList();
	}
	
	void Update ()
	{
		// Nothing plays with fewer than two frames, outside play mode, or with a non-positive
		// frame rate.
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
		{
			mDelta += Time.deltaTime;
			float rate = 1f / mFPS;
			
			if (rate < mDelta)
			{
				frameCount++;
				// Spare time carries over, so a long frame still advances only one sprite per
				// Update.
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				if (++mIndex >= mSpriteNames.Count) 
				{
					mIndex = 0;
					// Wrapping round ends the animation unless loop is set, and the last frame is
					// never replaced by the first.
					mActive = loop;
				}
				if (mActive) 
				{
					mSprite.spriteName = mSpriteNames[mIndex];
				}
				// frameCount resets only in Reset, so after mMaxFrame ticks the callback fires on every
				// later tick; animationDone must be set first through initListener, or this
				// throws.
				if( frameCount >= mMaxFrame ){
					animationDone(seatPos);
				}
			}
		}
	}
	
	void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();

		if (mSprite != null && mSprite.atlas != null)
		{
			List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;

			for (int i = 0, imax = sprites.Count; i < imax; ++i) 
			{
				UIAtlas.Sprite sprite = sprites[i];

				// An empty prefix takes every sprite in the atlas; the names are sorted, so frame
				// order follows name order.
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
				{
					mSpriteNames.Add(sprite.name);
				}
			}
			mSpriteNames.Sort();
		}
	}
	
	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>
	
	public void Reset ()
	{
		mActive = true;
		mIndex = 0;
		frameCount = 0;
	}

    public void  initListener(GameEmoManager gameEmoManager,int posIndex)
    {
        seatPos = posIndex;
        // The emote-manager listener fixes the limit at 60 ticks, which is two seconds at the
        // default 30 fps.
        mMaxFrame = 60;
        animationDone = new AnimationDone( gameEmoManager.emoAnimationDone );
    }

    public void  initListener(BJGamePlayer gamePlayer,int posIndex,int maxFrame)
    {
        seatPos = posIndex;
        mMaxFrame = maxFrame;
        animationDone = new AnimationDone( pos => gamePlayer.animationDone(pos) );
    }
}
