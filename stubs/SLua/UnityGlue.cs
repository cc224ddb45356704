// Stand-in for SLua's generated wrappers of the engine types SLua/Binder.cs lists: glue that only registers an
// empty type table named after the class (Lua_A_B_C: A.B.C), needing no engine type; the first of
// their objects to reach Lua fills it by reflection.
using System;

namespace SLua
{
    public class UnityGlue<T> : LuaObject
    {
        public static void reg(IntPtr l)
        {
            string name = typeof(T).Name.Substring("Lua_".Length).Replace('_', '.');
            getTypeTable(l, name);
            // Passes no constructor and no base type. SLua's generated wrappers pass the class's
            // constructor function and its base class here.
            createTypeMetatable(l, null, name, null);
        }
    }
}

public class Lua_UnityEngine_AssetBundleCreateRequest : SLua.UnityGlue<Lua_UnityEngine_AssetBundleCreateRequest> { }
public class Lua_UnityEngine_AssetBundleRequest : SLua.UnityGlue<Lua_UnityEngine_AssetBundleRequest> { }
public class Lua_UnityEngine_Object : SLua.UnityGlue<Lua_UnityEngine_Object> { }
public class Lua_UnityEngine_AssetBundle : SLua.UnityGlue<Lua_UnityEngine_AssetBundle> { }
public class Lua_UnityEngine_AssetBundleManifest : SLua.UnityGlue<Lua_UnityEngine_AssetBundleManifest> { }
public class Lua_UnityEngine_RuntimePlatform : SLua.UnityGlue<Lua_UnityEngine_RuntimePlatform> { }
public class Lua_UnityEngine_SystemLanguage : SLua.UnityGlue<Lua_UnityEngine_SystemLanguage> { }
public class Lua_UnityEngine_SystemInfo : SLua.UnityGlue<Lua_UnityEngine_SystemInfo> { }
public class Lua_UnityEngine_CustomYieldInstruction : SLua.UnityGlue<Lua_UnityEngine_CustomYieldInstruction> { }
public class Lua_UnityEngine_WaitWhile : SLua.UnityGlue<Lua_UnityEngine_WaitWhile> { }
public class Lua_UnityEngine_WaitUntil : SLua.UnityGlue<Lua_UnityEngine_WaitUntil> { }
public class Lua_UnityEngine_Flare : SLua.UnityGlue<Lua_UnityEngine_Flare> { }
public class Lua_UnityEngine_Component : SLua.UnityGlue<Lua_UnityEngine_Component> { }
public class Lua_UnityEngine_Renderer : SLua.UnityGlue<Lua_UnityEngine_Renderer> { }
public class Lua_UnityEngine_Screen : SLua.UnityGlue<Lua_UnityEngine_Screen> { }
public class Lua_UnityEngine_Texture : SLua.UnityGlue<Lua_UnityEngine_Texture> { }
public class Lua_UnityEngine_Texture2D : SLua.UnityGlue<Lua_UnityEngine_Texture2D> { }
public class Lua_UnityEngine_Behaviour : SLua.UnityGlue<Lua_UnityEngine_Behaviour> { }
public class Lua_UnityEngine_FlareLayer : SLua.UnityGlue<Lua_UnityEngine_FlareLayer> { }
public class Lua_UnityEngine_Vector2 : SLua.UnityGlue<Lua_UnityEngine_Vector2> { }
public class Lua_UnityEngine_Vector3 : SLua.UnityGlue<Lua_UnityEngine_Vector3> { }
public class Lua_UnityEngine_Quaternion : SLua.UnityGlue<Lua_UnityEngine_Quaternion> { }
public class Lua_UnityEngine_Rect : SLua.UnityGlue<Lua_UnityEngine_Rect> { }
public class Lua_UnityEngine_Bounds : SLua.UnityGlue<Lua_UnityEngine_Bounds> { }
public class Lua_UnityEngine_Vector4 : SLua.UnityGlue<Lua_UnityEngine_Vector4> { }
public class Lua_UnityEngine_Ray : SLua.UnityGlue<Lua_UnityEngine_Ray> { }
public class Lua_UnityEngine_Transform : SLua.UnityGlue<Lua_UnityEngine_Transform> { }
public class Lua_UnityEngine_RectTransform : SLua.UnityGlue<Lua_UnityEngine_RectTransform> { }
public class Lua_UnityEngine_Security : SLua.UnityGlue<Lua_UnityEngine_Security> { }
public class Lua_UnityEngine_Shader : SLua.UnityGlue<Lua_UnityEngine_Shader> { }
public class Lua_UnityEngine_Material : SLua.UnityGlue<Lua_UnityEngine_Material> { }
public class Lua_UnityEngine_Sprite : SLua.UnityGlue<Lua_UnityEngine_Sprite> { }
public class Lua_UnityEngine_SpriteRenderer : SLua.UnityGlue<Lua_UnityEngine_SpriteRenderer> { }
public class Lua_UnityEngine_Application : SLua.UnityGlue<Lua_UnityEngine_Application> { }
public class Lua_UnityEngine_Camera : SLua.UnityGlue<Lua_UnityEngine_Camera> { }
public class Lua_UnityEngine_Debug : SLua.UnityGlue<Lua_UnityEngine_Debug> { }
public class Lua_UnityEngine_MonoBehaviour : SLua.UnityGlue<Lua_UnityEngine_MonoBehaviour> { }
public class Lua_UnityEngine_Input : SLua.UnityGlue<Lua_UnityEngine_Input> { }
public class Lua_UnityEngine_GameObject : SLua.UnityGlue<Lua_UnityEngine_GameObject> { }
public class Lua_UnityEngine_Time : SLua.UnityGlue<Lua_UnityEngine_Time> { }
public class Lua_UnityEngine_Random : SLua.UnityGlue<Lua_UnityEngine_Random> { }
public class Lua_UnityEngine_PlayerPrefs : SLua.UnityGlue<Lua_UnityEngine_PlayerPrefs> { }
public class Lua_UnityEngine_SceneManagement_SceneManager : SLua.UnityGlue<Lua_UnityEngine_SceneManagement_SceneManager> { }
public class Lua_UnityEngine_SceneManagement_Scene : SLua.UnityGlue<Lua_UnityEngine_SceneManagement_Scene> { }
public class Lua_UnityEngine_ParticleSystem : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem> { }
public class Lua_UnityEngine_ParticleSystem_Burst : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_Burst> { }
public class Lua_UnityEngine_ParticleSystem_MinMaxCurve : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_MinMaxCurve> { }
public class Lua_UnityEngine_ParticleSystem_EmissionModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_EmissionModule> { }
public class Lua_UnityEngine_ParticleSystem_ShapeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_ShapeModule> { }
public class Lua_UnityEngine_ParticleSystem_VelocityOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_VelocityOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_LimitVelocityOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_LimitVelocityOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_InheritVelocityModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_InheritVelocityModule> { }
public class Lua_UnityEngine_ParticleSystem_ForceOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_ForceOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_ColorOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_ColorOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_ColorBySpeedModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_ColorBySpeedModule> { }
public class Lua_UnityEngine_ParticleSystem_SizeOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_SizeOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_SizeBySpeedModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_SizeBySpeedModule> { }
public class Lua_UnityEngine_ParticleSystem_RotationOverLifetimeModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_RotationOverLifetimeModule> { }
public class Lua_UnityEngine_ParticleSystem_RotationBySpeedModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_RotationBySpeedModule> { }
public class Lua_UnityEngine_ParticleSystem_ExternalForcesModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_ExternalForcesModule> { }
public class Lua_UnityEngine_ParticleSystem_SubEmittersModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_SubEmittersModule> { }
public class Lua_UnityEngine_ParticleSystem_TextureSheetAnimationModule : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_TextureSheetAnimationModule> { }
public class Lua_UnityEngine_ParticleSystem_Particle : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_Particle> { }
public class Lua_UnityEngine_ParticleSystem_EmitParams : SLua.UnityGlue<Lua_UnityEngine_ParticleSystem_EmitParams> { }
public class Lua_UnityEngine_Particle : SLua.UnityGlue<Lua_UnityEngine_Particle> { }
public class Lua_UnityEngine_ParticleAnimator : SLua.UnityGlue<Lua_UnityEngine_ParticleAnimator> { }
public class Lua_UnityEngine_Physics : SLua.UnityGlue<Lua_UnityEngine_Physics> { }
public class Lua_UnityEngine_Collider : SLua.UnityGlue<Lua_UnityEngine_Collider> { }
public class Lua_UnityEngine_BoxCollider : SLua.UnityGlue<Lua_UnityEngine_BoxCollider> { }
public class Lua_UnityEngine_Collider2D : SLua.UnityGlue<Lua_UnityEngine_Collider2D> { }
public class Lua_UnityEngine_BoxCollider2D : SLua.UnityGlue<Lua_UnityEngine_BoxCollider2D> { }
public class Lua_UnityEngine_PolygonCollider2D : SLua.UnityGlue<Lua_UnityEngine_PolygonCollider2D> { }
public class Lua_UnityEngine_AudioClip : SLua.UnityGlue<Lua_UnityEngine_AudioClip> { }
public class Lua_UnityEngine_Animation : SLua.UnityGlue<Lua_UnityEngine_Animation> { }
public class Lua_UnityEngine_Animator : SLua.UnityGlue<Lua_UnityEngine_Animator> { }
public class Lua_UnityEngine_HumanPose : SLua.UnityGlue<Lua_UnityEngine_HumanPose> { }
public class Lua_UnityEngine_HumanPoseHandler : SLua.UnityGlue<Lua_UnityEngine_HumanPoseHandler> { }
public class Lua_UnityEngine_Canvas : SLua.UnityGlue<Lua_UnityEngine_Canvas> { }
public class Lua_UnityEngine_CanvasGroup : SLua.UnityGlue<Lua_UnityEngine_CanvasGroup> { }
public class Lua_UnityEngine_Event : SLua.UnityGlue<Lua_UnityEngine_Event> { }
public class Lua_UnityEngine_JsonUtility : SLua.UnityGlue<Lua_UnityEngine_JsonUtility> { }
public class Lua_UnityEngine_Color : SLua.UnityGlue<Lua_UnityEngine_Color> { }
public class Lua_UnityEngine_Resolution : SLua.UnityGlue<Lua_UnityEngine_Resolution> { }
public class Lua_UnityEngine_Events_UnityEventBase : SLua.UnityGlue<Lua_UnityEngine_Events_UnityEventBase> { }
public class Lua_UnityEngine_Events_UnityEvent : SLua.UnityGlue<Lua_UnityEngine_Events_UnityEvent> { }
public class Lua_UnityEngine_Assertions_Assert : SLua.UnityGlue<Lua_UnityEngine_Assertions_Assert> { }
public class Lua_UnityEngine_Assertions_Comparers_FloatComparer : SLua.UnityGlue<Lua_UnityEngine_Assertions_Comparers_FloatComparer> { }
public class Lua_UnityEngine_Logger : SLua.UnityGlue<Lua_UnityEngine_Logger> { }
public class Lua_UnityEngine_EventSystems_EventHandle : SLua.UnityGlue<Lua_UnityEngine_EventSystems_EventHandle> { }
public class Lua_UnityEngine_EventSystems_UIBehaviour : SLua.UnityGlue<Lua_UnityEngine_EventSystems_UIBehaviour> { }
public class Lua_UnityEngine_EventSystems_EventSystem : SLua.UnityGlue<Lua_UnityEngine_EventSystems_EventSystem> { }
public class Lua_UnityEngine_EventSystems_EventTrigger : SLua.UnityGlue<Lua_UnityEngine_EventSystems_EventTrigger> { }
public class Lua_UnityEngine_EventSystems_EventTrigger_Entry : SLua.UnityGlue<Lua_UnityEngine_EventSystems_EventTrigger_Entry> { }
public class Lua_UnityEngine_EventSystems_ExecuteEvents : SLua.UnityGlue<Lua_UnityEngine_EventSystems_ExecuteEvents> { }
public class Lua_UnityEngine_EventSystems_AbstractEventData : SLua.UnityGlue<Lua_UnityEngine_EventSystems_AbstractEventData> { }
public class Lua_UnityEngine_UI_Selectable : SLua.UnityGlue<Lua_UnityEngine_UI_Selectable> { }
public class Lua_UnityEngine_UI_Button : SLua.UnityGlue<Lua_UnityEngine_UI_Button> { }
public class Lua_UnityEngine_UI_Graphic : SLua.UnityGlue<Lua_UnityEngine_UI_Graphic> { }
public class Lua_UnityEngine_UI_MaskableGraphic : SLua.UnityGlue<Lua_UnityEngine_UI_MaskableGraphic> { }
public class Lua_UnityEngine_UI_Image : SLua.UnityGlue<Lua_UnityEngine_UI_Image> { }
public class Lua_UnityEngine_UI_InputField : SLua.UnityGlue<Lua_UnityEngine_UI_InputField> { }
public class Lua_UnityEngine_UI_Mask : SLua.UnityGlue<Lua_UnityEngine_UI_Mask> { }
public class Lua_UnityEngine_UI_RawImage : SLua.UnityGlue<Lua_UnityEngine_UI_RawImage> { }
public class Lua_UnityEngine_UI_Selectable_Transition : SLua.UnityGlue<Lua_UnityEngine_UI_Selectable_Transition> { }
public class Lua_UnityEngine_UI_Text : SLua.UnityGlue<Lua_UnityEngine_UI_Text> { }
public class Lua_UnityEngine_UI_Toggle : SLua.UnityGlue<Lua_UnityEngine_UI_Toggle> { }
public class Lua_UnityEngine_UI_Toggle_ToggleTransition : SLua.UnityGlue<Lua_UnityEngine_UI_Toggle_ToggleTransition> { }
public class Lua_UnityEngine_UI_Toggle_ToggleEvent : SLua.UnityGlue<Lua_UnityEngine_UI_Toggle_ToggleEvent> { }
public class Lua_UnityEngine_UI_ToggleGroup : SLua.UnityGlue<Lua_UnityEngine_UI_ToggleGroup> { }
