/*
 * Checks scene behaviour by stepping the engine and reading object state: a traffic car cycling
 * three waypoints and halting while the player stands on it, walkers, a path follower, a
 * windmill's spin, a checkpoint log message, and a text setter.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void TrafficCarDrivesItsWaypointsInTurnAndStopsForTheTruck()
    {
        Drive(1, 1);
        waypoints car = Obj("TrafficCar").GetComponent<waypoints>();
        int passed = 0;
        // The loop ends after 3000 frames or 4 waypoint changes; four changes over three waypoints
        // force at least one wrap back to 0.
        for (int frame = 0; frame < 3000 && passed < 4; frame++)
        {
            int before = car.waypoint;
            Engine.Frame();
            if (car.waypoint == before) continue;
            passed++;
            // The index wraps modulo 3, so 2 is followed by 0.
            Assert.Equal((before + 1) % 3, car.waypoint);
            // Marker names are one-based, so index 0 is "Waypoint1".
            Assert.True(Active("Waypoint" + (car.waypoint + 1)));
            Assert.False(Active("Waypoint" + (before + 1)));
        }
        Assert.Equal(4, passed);
        Obj("Player").transform.position = Obj("TrafficCar").transform.position;
        Do("wait 0.1");
        // With the player on the car's position, its speed must be 0; moving the player away must
        // restore speed 2.
        Assert.Equal(0, Obj("TrafficCar").rigidbody.velocity.magnitude);
        Do("move Player 0 0 0", "wait 0.1");
        Assert.Equal(2, Obj("TrafficCar").rigidbody.velocity.magnitude, 3);
    }

    [Fact]
    public void WalkersPaceThePathFollowerLoopsTheWindmillSpinsAndTheCheckpointLogs()
    {
        Drive(1, 1);
        Vector3 follower = Obj("PathFollower").transform.position;
        Do("wait 1.4");
        Assert.Equal(6, Obj("Walker1").transform.position.z, 1);
        Assert.Equal(180, Obj("Walker1").transform.eulerAngles.y, 1);
        Do("wait 4");
        Assert.Equal(0, Obj("Walker1").transform.position.z, 1);
        Assert.NotEqual(follower, Obj("PathFollower").transform.position);
        Do("wait 42");
        Assert.Equal(60, Obj("PathFollower").transform.position.x, 0);
        Assert.Equal(-40, Obj("PathFollower").transform.position.z, 0);
        // The expected angle is 100 × 0.02 × 2501 = 5002, which wraps to about 322 degrees.
        Assert.Equal(100 * 0.02f * 2501 % 360, Obj("Windmill").transform.eulerAngles.z, 0);
        Do("move Player 0 0 -20");
        Assert.Contains("Car Collides", log.ToString());
    }

    [Fact]
    public void SetStringTK2DSetsTheText()
    {
        GameObject label = new GameObject("Label");
        label.AddComponent<tk2dTextMesh>();
        // The text is read back from the component to confirm the utility wrote it there.
        Utility.Instance.setStringTK2D(label, "Level 3");
        Assert.Equal("Level 3", label.GetComponent<tk2dTextMesh>().text);
    }
}
