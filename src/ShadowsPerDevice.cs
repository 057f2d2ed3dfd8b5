/*
 * Switches shadow casting, receiving and light shadows on or off once, in Awake, from the device
 * values in StaticVariables.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour
{
		public MeshRenderer[] ObjectsCastingShadows;
		public MeshRenderer[] ObjectsReciveingShadows;
		public Light[] Lights;
		int CastShadowsLength, ReceiveShadowsLength, LightsLength;
		
		void Awake()
		{
				// The inspector arrays must be assigned, and the loops use only these lengths read
				// here.
				CastShadowsLength = ObjectsCastingShadows.Length;
				ReceiveShadowsLength = ObjectsReciveingShadows.Length;
				LightsLength = Lights.Length;
				// Shadows go off when shadows are unsupported or system memory is under 1000 MB,
				// for example 512 MB with support on. If StaticVariables.Start hasn't run yet, the
				// statics still hold false and 0, so shadows are disabled.
				if (StaticVariables.supportShadows == false ||StaticVariables.SystemMemorySize < 1000) {
						DisableShadows();
				}  else if (StaticVariables.supportShadows == true ||StaticVariables.SystemMemorySize >= 1000) {
						EnableShadows();
				}
		}
	 
		void Update()
		{
	
		}
		void DisableShadows()
		{
				// These loops are bounded by the lengths stored in Awake.
				for (int i = 0; i < CastShadowsLength; i++) {
						ObjectsCastingShadows [i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
		
				for (int i = 0; i < ReceiveShadowsLength; i++) {
						ObjectsReciveingShadows [i].receiveShadows = false;
				}
		
				for (int i = 0; i < LightsLength; i++) {
						Lights [i].shadows = LightShadows.None;
				}
		}
  
		void EnableShadows() 
		{
				for (int i = 0; i < CastShadowsLength; i++) {
						ObjectsCastingShadows [i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				}
		
				for (int i = 0; i < ReceiveShadowsLength; i++) {
						ObjectsReciveingShadows [i].receiveShadows = true;
				}
		
				for (int i = 0; i < LightsLength; i++) {
						Lights [i].shadows = LightShadows.Hard;
				}
	  
		}
}
