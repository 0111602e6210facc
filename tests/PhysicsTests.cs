/*
 * Checks colliders, distance constraints and rigid bodies. Shape and constraint values must come
 * back as they were set. A body's mass and its inverse, and its inertia and its inverse, must stay
 * reciprocal. Impulses and forces must change velocity in proportion to the inverse mass.
 */
using LossScriptsTypes;
using Xunit;

namespace LossScriptsTypes.Tests
{
    public class PhysicsTests
    {
        /// <summary>
        /// Builds a Vector2 in one expression so that each test can pass points inline.
        /// </summary>
        private static Vector2 Vec(float x, float y) { return new Vector2 { x = x, y = y }; }

        [Fact]
        public void CollidersKeepTheirShape()
        {
            BoxCollider box = new BoxCollider();
            box.position = Vec(3, -4);
            Assert.Equal(3, box.position.x);
            Assert.Equal(-4, box.position.y);
            // Reading through the Collider base type gives the same position, so the shape
            // subclass and its base share one value.
            Assert.Equal(-4, ((Collider)box).position.y);
            box.width = 2;
            box.height = 5;
            box.orientation = 90;
            box.isTrigger = true;
            Assert.Equal(2, box.width);
            Assert.Equal(5, box.height);
            Assert.Equal(90, box.orientation);
            Assert.True(box.isTrigger);
            // A new collider is not a trigger and has no body until one is attached.
            Assert.Null(box.body);

            CircleCollider circle = new CircleCollider();
            circle.radius = 1.5f;
            Assert.Equal(1.5f, circle.radius);
            Assert.False(circle.isTrigger);
        }

        [Fact]
        public void DistanceConstraintsKeepDistancePointAndOffset()
        {
            FixedDistanceConstraint rope = new FixedDistanceConstraint();
            rope.distance = 4;
            rope.point = Vec(1, 2);
            rope.bodyOffset = Vec(0.5f, -0.5f);
            Assert.Equal(4, rope.distance);
            Assert.Equal(2, rope.point.y);
            Assert.Equal(-0.5f, rope.bodyOffset.y);
            Assert.Null(rope.rigidBody);

            MaxDistanceConstraint leash = new MaxDistanceConstraint();
            leash.maxDistance = 6;
            leash.point = Vec(7, 8);
            leash.bodyOffset = Vec(-1, 3);
            Assert.Equal(6, leash.maxDistance);
            Assert.Equal(7, leash.point.x);
            Assert.Equal(-1, leash.bodyOffset.x);
        }

        [Fact]
        public void BodyPropertiesAndReciprocals()
        {
            RigidBody body = new RigidBody();
            body.mass = 4;
            Assert.Equal(0.25f, body.inverseMass);
            body.inverseMass = 0.5f;
            Assert.Equal(2, body.mass);
            // A mass of 0 gives an inverse mass of 0, not infinity.
            body.mass = 0;
            Assert.Equal(0, body.inverseMass);
            body.inertia = 8;
            Assert.Equal(0.125f, body.inverseInertia);
            body.inverseInertia = 0.1f;
            // Setting 0.1f gives 10 only to four decimal places, because 0.1 cannot be stored
            // exactly as a float.
            Assert.Equal(10, body.inertia, 4);

            body.drag = 0.1f;
            body.angularDrag = 0.2f;
            body.gravityScale = 0.5f;
            body.timeScale = 2;
            body.restitution = 0.8f;
            body.velocity = Vec(1, -2);
            Assert.Equal(0.1f, body.drag);
            Assert.Equal(0.2f, body.angularDrag);
            Assert.Equal(0.5f, body.gravityScale);
            Assert.Equal(2, body.timeScale);
            Assert.Equal(0.8f, body.restitution);
            Assert.Equal(-2, body.velocity.y);
            // A new body has no contacts.
            Assert.Equal(0u, body.contactCount);
        }

        [Fact]
        public void ImpulsesAndForcesChangeVelocityByInverseMass()
        {
            RigidBody body = new RigidBody();
            body.mass = 2;
            // Inverse mass is 0.5, so the impulses (4, 0) and (0, -6) give velocity (2, -3); the
            // point (9, 9) does not change linear velocity.
            body.AddImpulse(Vec(4, 0), Vec(9, 9));
            body.AddImpulse(0, -6, 9, 9);
            Assert.Equal(2, body.velocity.x);
            Assert.Equal(-3, body.velocity.y);

            // Velocity is reset so that only the forces below count toward the checked result.
            body.velocity = Vec(0, 0);
            body.AddForce(60, 0);
            body.AddForce(Vec(0, 120));
            body.AddForceGlobalPoint(Vec(60, 0), Vec(1, 1));
            body.AddForceGlobalPoint(0, 120, 1, 1);
            body.AddForceLocalPoint(Vec(60, 0), Vec(1, 1));
            body.AddForceLocalPoint(0, 120, 1, 1);
            body.AddTorque(5);
            // The x forces sum to 180 and the y forces to 360; times inverse mass 0.5 and times
            // 1/60 these give (1.5, 3), and the torque adds nothing to linear velocity.
            Assert.Equal(1.5f, body.velocity.x, 4);
            Assert.Equal(3, body.velocity.y, 4);
        }
    }
}
