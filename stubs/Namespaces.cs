// Stand-ins for DOTween, Unity's UI and Unity Ads: the scripts only name them in using lines.
namespace DG.Tweening { }
namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
