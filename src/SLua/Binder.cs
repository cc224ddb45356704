/*
 * Lists the registration functions for the Unity and Unity UI Lua wrappers, and adds a Lua wrapper
 * for UnityEvent<bool>. BindUnity and BindUnityUI each return an array of reg delegates, and each
 * delegate takes a Lua state pointer. LuaUnityEvent_bool lets Lua add, remove and invoke bool
 * listeners. Its private checkType turns a Lua function into a UnityAction<bool> that runs in
 * protected mode. That delegate is cached on the LuaDelegate, so the same delegate can be handed
 * back for both AddListener and RemoveListener.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
namespace SLua
{
	/// <summary>
	/// The two binder classes carry LuaBinder values 0 and 1. Those values are the only thing that
	/// tells them apart apart from their lists.
	/// </summary>
	[LuaBinder(0)]
	public class BindUnity
	{
		/// <summary>
		/// Builds a new array on every call and does not run the entries itself. In this list
		/// Object, Component and Behaviour appear before the types derived from them, such as
		/// Renderer, Transform and MonoBehaviour.
		/// </summary>
		public static Action<IntPtr>[] GetBindList()
		{
			Action<IntPtr>[] list = new Action<IntPtr>[]
			{
				global::Lua_UnityEngine_AssetBundleCreateRequest.reg,
				global::Lua_UnityEngine_AssetBundleRequest.reg,
				global::Lua_UnityEngine_Object.reg,
				global::Lua_UnityEngine_AssetBundle.reg,
				global::Lua_UnityEngine_AssetBundleManifest.reg,
				global::Lua_UnityEngine_RuntimePlatform.reg,
				global::Lua_UnityEngine_SystemLanguage.reg,
				global::Lua_UnityEngine_SystemInfo.reg,
				global::Lua_UnityEngine_CustomYieldInstruction.reg,
				global::Lua_UnityEngine_WaitWhile.reg,
				global::Lua_UnityEngine_WaitUntil.reg,
				global::Lua_UnityEngine_Flare.reg,
				global::Lua_UnityEngine_Component.reg,
				global::Lua_UnityEngine_Renderer.reg,
				global::Lua_UnityEngine_Screen.reg,
				global::Lua_UnityEngine_Texture.reg,
				global::Lua_UnityEngine_Texture2D.reg,
				global::Lua_UnityEngine_Behaviour.reg,
				global::Lua_UnityEngine_FlareLayer.reg,
				global::Lua_UnityEngine_Vector2.reg,
				global::Lua_UnityEngine_Vector3.reg,
				global::Lua_UnityEngine_Quaternion.reg,
				global::Lua_UnityEngine_Rect.reg,
				global::Lua_UnityEngine_Bounds.reg,
				global::Lua_UnityEngine_Vector4.reg,
				global::Lua_UnityEngine_Ray.reg,
				global::Lua_UnityEngine_Transform.reg,
				global::Lua_UnityEngine_RectTransform.reg,
				global::Lua_UnityEngine_Security.reg,
				global::Lua_UnityEngine_Shader.reg,
				global::Lua_UnityEngine_Material.reg,
				global::Lua_UnityEngine_Sprite.reg,
				global::Lua_UnityEngine_SpriteRenderer.reg,
				global::Lua_UnityEngine_Application.reg,
				global::Lua_UnityEngine_Camera.reg,
				global::Lua_UnityEngine_Debug.reg,
				global::Lua_UnityEngine_MonoBehaviour.reg,
				global::Lua_UnityEngine_Input.reg,
				global::Lua_UnityEngine_GameObject.reg,
				global::Lua_UnityEngine_Time.reg,
				global::Lua_UnityEngine_Random.reg,
				global::Lua_UnityEngine_PlayerPrefs.reg,
				global::Lua_UnityEngine_SceneManagement_SceneManager.reg,
				global::Lua_UnityEngine_SceneManagement_Scene.reg,
				global::Lua_UnityEngine_ParticleSystem.reg,
				global::Lua_UnityEngine_ParticleSystem_Burst.reg,
				global::Lua_UnityEngine_ParticleSystem_MinMaxCurve.reg,
				global::Lua_UnityEngine_ParticleSystem_EmissionModule.reg,
				global::Lua_UnityEngine_ParticleSystem_ShapeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_VelocityOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_LimitVelocityOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_InheritVelocityModule.reg,
				global::Lua_UnityEngine_ParticleSystem_ForceOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_ColorOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_ColorBySpeedModule.reg,
				global::Lua_UnityEngine_ParticleSystem_SizeOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_SizeBySpeedModule.reg,
				global::Lua_UnityEngine_ParticleSystem_RotationOverLifetimeModule.reg,
				global::Lua_UnityEngine_ParticleSystem_RotationBySpeedModule.reg,
				global::Lua_UnityEngine_ParticleSystem_ExternalForcesModule.reg,
				global::Lua_UnityEngine_ParticleSystem_SubEmittersModule.reg,
				global::Lua_UnityEngine_ParticleSystem_TextureSheetAnimationModule.reg,
				global::Lua_UnityEngine_ParticleSystem_Particle.reg,
				global::Lua_UnityEngine_ParticleSystem_EmitParams.reg,
				global::Lua_UnityEngine_Particle.reg,
				global::Lua_UnityEngine_ParticleAnimator.reg,
				global::Lua_UnityEngine_Physics.reg,
				global::Lua_UnityEngine_Collider.reg,
				global::Lua_UnityEngine_BoxCollider.reg,
				global::Lua_UnityEngine_Collider2D.reg,
				global::Lua_UnityEngine_BoxCollider2D.reg,
				global::Lua_UnityEngine_PolygonCollider2D.reg,
				global::Lua_UnityEngine_AudioClip.reg,
				global::Lua_UnityEngine_Animation.reg,
				global::Lua_UnityEngine_Animator.reg,
				global::Lua_UnityEngine_HumanPose.reg,
				global::Lua_UnityEngine_HumanPoseHandler.reg,
				global::Lua_UnityEngine_Canvas.reg,
				global::Lua_UnityEngine_CanvasGroup.reg,
				global::Lua_UnityEngine_Event.reg,
				global::Lua_UnityEngine_JsonUtility.reg,
				global::Lua_UnityEngine_Color.reg,
				global::Lua_UnityEngine_Resolution.reg,
				global::Lua_UnityEngine_Events_UnityEventBase.reg,
				global::Lua_UnityEngine_Events_UnityEvent.reg,
				global::Lua_UnityEngine_Assertions_Assert.reg,
				global::Lua_UnityEngine_Assertions_Comparers_FloatComparer.reg,
				global::Lua_UnityEngine_Logger.reg,
			};
			return list;
		}
	}

	[LuaBinder(1)]
	public class BindUnityUI
	{
		public static Action<IntPtr>[] GetBindList()
		{
			// UIBehaviour comes before Selectable, Button and Graphic. Graphic comes before
			// MaskableGraphic and Image. UIBehaviour's own base, MonoBehaviour, is in the
			// BindUnity list.
			Action<IntPtr>[] list = new Action<IntPtr>[]
			{
				global::Lua_UnityEngine_EventSystems_EventHandle.reg,
				global::Lua_UnityEngine_EventSystems_UIBehaviour.reg,
				global::Lua_UnityEngine_EventSystems_EventSystem.reg,
				global::Lua_UnityEngine_EventSystems_EventTrigger.reg,
				global::Lua_UnityEngine_EventSystems_EventTrigger_Entry.reg,
				global::Lua_UnityEngine_EventSystems_ExecuteEvents.reg,
				global::Lua_UnityEngine_EventSystems_AbstractEventData.reg,
				global::Lua_UnityEngine_UI_Selectable.reg,
				global::Lua_UnityEngine_UI_Button.reg,
				global::Lua_UnityEngine_UI_Graphic.reg,
				global::Lua_UnityEngine_UI_MaskableGraphic.reg,
				global::Lua_UnityEngine_UI_Image.reg,
				global::Lua_UnityEngine_UI_InputField.reg,
				global::Lua_UnityEngine_UI_Mask.reg,
				global::Lua_UnityEngine_UI_RawImage.reg,
				global::Lua_UnityEngine_UI_Selectable_Transition.reg,
				global::Lua_UnityEngine_UI_Text.reg,
				global::Lua_UnityEngine_UI_Toggle.reg,
				global::Lua_UnityEngine_UI_Toggle_ToggleTransition.reg,
				global::Lua_UnityEngine_UI_Toggle_ToggleEvent.reg,
				global::Lua_UnityEngine_UI_ToggleGroup.reg,
			};
			return list;
		}
	}

	/// <summary>
	/// Wraps UnityEvent&lt;bool&gt; for Lua. It has no constructor, so Lua can only use events that
	/// already exist.
	/// </summary>
	public class LuaUnityEvent_bool : LuaObject
	{
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AddListener(IntPtr l)
		{
			try
			{
				// checkSelf takes the receiver from index 1. If the receiver is not a
				// UnityEvent<bool>, the cast throws, and the catch below reports it through error.
				UnityEngine.Events.UnityEvent<System.Boolean> self = (UnityEngine.Events.UnityEvent<System.Boolean>)checkSelf(l);
				UnityEngine.Events.UnityAction<System.Boolean> v;
				// This resolves to the UnityAction<bool> overload declared at the bottom of this
				// class. That overload wraps the Lua function at index 2.
				checkType(l, 2, out v);
				self.AddListener(v);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e)
			{
				return error(l, e);
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveListener(IntPtr l)
		{
			try
			{
				UnityEngine.Events.UnityEvent<System.Boolean> self = (UnityEngine.Events.UnityEvent<System.Boolean>)checkSelf(l);
				UnityEngine.Events.UnityAction<System.Boolean> v;
				checkType(l, 2, out v);
				// Removal only works if the call returns the very delegate that AddListener
				// stored. The cache in ld.d hands back that stored delegate whenever the same
				// LuaDelegate is obtained.
				self.RemoveListener(v);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e)
			{
				return error(l, e);
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Invoke(IntPtr l)
		{
			try
			{
				UnityEngine.Events.UnityEvent<System.Boolean> self = (UnityEngine.Events.UnityEvent<System.Boolean>)checkSelf(l);
				System.Boolean a1;
				// The bool at index 2 is passed to every listener on the event.
				checkType(l, 2, out a1);
				self.Invoke(a1);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e)
			{
				return error(l, e);
			}
		}

		public static void reg(IntPtr l)
		{
			// The table name comes from FullName, which here is "SLua.LuaUnityEvent_bool".
			getTypeTable(l, typeof(LuaUnityEvent_bool).FullName);
			addMember(l, AddListener);
			addMember(l, RemoveListener);
			addMember(l, Invoke);
			// Passes null for the constructor, and UnityEventBase as the parent type for this
			// table.
			createTypeMetatable(l, null, typeof(LuaUnityEvent_bool), typeof(UnityEngine.Events.UnityEventBase));
		}

		/// <summary>
		/// Converts the Lua function at position p into a UnityAction&lt;bool&gt;. A new delegate
		/// is created only the first time for a given LuaDelegate.
		/// </summary>
		static bool checkType(IntPtr l, int p, out UnityEngine.Events.UnityAction<System.Boolean> ua)
		{
			// Rejects any value that is not a function before any wrapping happens.
			LuaInterface.LuaDLL.luaL_checktype(l, p, LuaInterface.LuaTypes.LUA_TFUNCTION);
			LuaDelegate ld;
			checkType(l, p, out ld);
			// Reuses the delegate cached at the end of an earlier call, which this method created
			// as a UnityAction<bool>.
			if (ld.d != null)
			{
				ua = (UnityEngine.Events.UnityAction<System.Boolean>)ld.d;
				return true;
			}
			// The lambda captures the state's main pointer, not the pointer passed into this call.
			l = LuaState.get(l).L;
			ua = (System.Boolean a1) =>
			{
				// pushTry pushes an error handler and returns its index; pcall runs the function
				// with one argument under that handler. settop(error - 1) then removes the handler
				// and any results. For example, with a top of 3 the handler goes to 4, and the
				// stack is reset to 3 afterwards.
				int error = pushTry(l);
				pushValue(l, a1);
				ld.pcall(1, error);
				LuaInterface.LuaDLL.lua_settop(l, error - 1);
			};
			// Caches the new delegate so that later conversions of the same LuaDelegate return
			// this exact instance.
			ld.d = ua;
			return true;
		}
	}
}
