/*
 * Runs game scenes through the stub Player and checks the effects by elapsed time, touches and
 * printed output: the ambient sound, the ambulance light's pulse, the menu showcase's drag spin
 * and zoom, text colour and logo growth, the direction arrow, the shell's landing, and the mouse
 * lock.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void AmbientSoundPlaysAfterAPause()
    {
        Play(0);
        Printed("");
        // 1.9 s is 57 frames of 1/30 s and 3.2 s is 96 more, so the sound must first play between
        // 1.9 s and 5.1 s after the scene starts.
        Player.Run(1.9f);
        Assert.Equal(0, Printed("AudioSource AmbientSound plays"));
        Player.Run(3.2f);
        Assert.Equal(1, Printed("AudioSource AmbientSound plays"));
    }

    [Fact]
    public void AmbulanceLightPulsesBetweenItsBounds()
    {
        Play(0);
        var siren = Find<AmbulanceLightScript>("AmbulanceLight");
        Player.Run(0.5f);
        Assert.InRange(siren.light_.intensity, 0.4f, 0.6f);
        Player.Run(0.6f);
        Assert.Equal(1, siren.direction);
        Assert.InRange(siren.light_.intensity, 0.1f, 0.5f);
        Player.Run(1);
        Assert.Equal(-1, siren.direction);
    }

    [Fact]
    public void ShowcaseTurnsByDragSpinsDownAndZooms()
    {
        Load(1);
        var spin = Find<CameraTouchMovementScript>("MainMenu");
        var showcase = spin.rotationObject.transform;
        Player.Touch(TouchPhase.Began, 100, 100);
        Assert.False(spin.rotateSelf);
        Player.Touch(TouchPhase.Moved, 130, 100);
        // A 30-pixel drag along x is expected to turn the showcase 3 degrees about y.
        Assert.Equal(Quaternion.Euler(0, 3, 0).y, showcase.rotation.y, 4);
        Player.Touch(TouchPhase.Ended, 130, 100);
        var released = showcase.rotation;
        Player.Frame();
        Assert.True(showcase.rotation.y > released.y);
        spin.SetFOV(40);
        Player.Run(4);
        Assert.True(spin.rotateSelf);
        Assert.Equal(40, Camera.main.fieldOfView, 1);
        var still = showcase.rotation;
        // A tap with no drag is expected to leave the showcase's y rotation unchanged over the
        // following second.
        Player.Touch(TouchPhase.Began, 200, 100);
        Player.Touch(TouchPhase.Ended, 200, 100);
        Player.Run(1);
        Assert.Equal(still.y, showcase.rotation.y, 3);
    }

    [Fact]
    public void MenuTextTakesItsColourAndTheLogoGrows()
    {
        Load(1);
        var title = Find<ColorAnimationScript>("Title");
        Assert.Equal(title.newColor, title.colorToChange.color);
        var logo = Find<Lerp_Vector3>("Logo");
        Player.Run(0.5f);
        Assert.InRange(logo.image.localScale.x, 0.6f, 0.8f);
        Player.Run(2);
        Assert.Equal(logo.to, logo.image.localScale);
    }

    [Fact]
    public void ArrowTurnsTowardTheTarget()
    {
        Play(0);
        GameObject.Find("Target").transform.position = new Vector3(50, 0, 0);
        Player.Run(5);
        // A target at +x gives a yaw of atan2(50, 0) = 90 degrees, whose quaternion y part is sin
        // 45°, about 0.7071.
        Assert.Equal(Quaternion.Euler(0, 90, 0).y, Find<Transform>("DirectionArrow").rotation.y, 2);
    }

    [Fact]
    public void ShellSoundsAndLeavesAHitParticle()
    {
        Play(0);
        GameObject.Find("Shell").SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(1, Printed("AudioSource Shell plays shell drop"));
        Assert.NotNull(GameObject.Find("ShellHitParticle(Clone)"));
        Time.timeScale = 0.2f;
        Player.Frame();
        Assert.Equal(0.5f, Find<AudioSource>("Shell").pitch);
        Time.timeScale = 1;
        // After 90 more frames, the particle clone is expected to be gone.
        Player.Run(3);
        Assert.Null(GameObject.Find("ShellHitParticle(Clone)"));
    }

    [Fact]
    public void LockingTheMouseHidesTheCursor()
    {
        MouseLock.MouseLocked = true;
        Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
        MouseLock.MouseLocked = false;
        Assert.Equal((true, CursorLockMode.None), (Cursor.visible, Cursor.lockState));
    }
}
