using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RideTest : SceneTest
{
    static void Drag(mobileControls controls, float x, float y) =>
        controls.OnDrag(new PointerEventData { position = new Vector2(x, y) });

    [Fact]
    public void SticksDriveTheHubAndMoveTheirKnobs()
    {
        var controls = Load<mobileControls>("GamePlay_BigCity");
        var hub = Get<controlHub>();
        Drag(controls, 1240, 240);
        Assert.Equal(0.7071f, hub.Vertical, 3);
        Assert.Equal(0.7071f, hub.Horizontal, 3);
        Assert.Equal(70.71f, controls.joystickImg.rectTransform.anchoredPosition.x, 1);
        Assert.Equal(0f, hub.VerticalMassShift);

        Drag(controls, 190, 70);
        Assert.Equal(-0.5f, hub.VerticalMassShift, 3);
        Assert.Equal(0.5f, hub.HorizontalMassShift, 3);
        Assert.Equal(-50f, controls.joystickImgLeft.rectTransform.anchoredPosition.y, 1);
        Assert.Equal(0.7071f, hub.Vertical, 3);

        Drag(controls, 140, 200);
        Assert.Equal(-0.5f, hub.VerticalMassShift, 3);
        Assert.Equal(0.5f, hub.HorizontalMassShift, 3);
    }
}
