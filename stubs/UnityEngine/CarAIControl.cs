// A plain stand-in for the standard assets' car AI, not that package: the type alone, which gCollFinder holds.
namespace UnityStandardAssets.Vehicles.Car {
	public class CarAIControl : UnityEngine.MonoBehaviour {
	}
}
