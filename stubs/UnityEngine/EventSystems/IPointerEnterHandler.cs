// Stand-in for Unity's IPointerEnterHandler: the host calls it when the pointer enters.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
