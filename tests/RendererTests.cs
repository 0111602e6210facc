/*
 * Checks that each renderer keeps the values set on it: colour channels, particle emitter rate,
 * texture and starting speed range, sprite frame cycling and texture, text and font, and animator
 * settings. Only sprite frame cycling does arithmetic, stepping a frame index that wraps within
 * its maximum.
 */
using LossScriptsTypes;
using Xunit;

namespace LossScriptsTypes.Tests
{
    public class RendererTests
    {
        [Fact]
        public void ColourIsKeptPerRenderer()
        {
            BoxRenderer box = new BoxRenderer { r = 0.1f, g = 0.2f, b = 0.3f, a = 0.4f };
            CircleRenderer circle = new CircleRenderer { r = 1 };
            Assert.Equal(0.1f, box.r);
            Assert.Equal(0.2f, box.g);
            Assert.Equal(0.3f, box.b);
            Assert.Equal(0.4f, box.a);
            Assert.Equal(1, circle.r);
            // Channels left unset stay 0, so the circle's alpha is 0 after only r is set.
            Assert.Equal(0, circle.a);
        }

        [Fact]
        public void ParticleEmitterKeepsRateTextureAndVelocityRange()
        {
            ParticleEmitter emitter = new ParticleEmitter();
            emitter.particlePerSecond = 30;
            emitter.particleTexture = "spark.png";
            emitter.SetStartingVelMin(1);
            emitter.SetStartingVelMax(5);
            // Running the play, pause, restart and stop calls first shows that none of them resets
            // the rate, texture or velocity range.
            emitter.Play();
            emitter.Pause();
            emitter.Restart();
            emitter.Stop();
            Assert.Equal(30, emitter.particlePerSecond);
            Assert.Equal("spark.png", emitter.particleTexture);
            Assert.Equal(1, emitter.GetStartingVelMin());
            Assert.Equal(5, emitter.GetStartingVelMax());
        }

        [Fact]
        public void SpriteFramesCycleAndWrap()
        {
            SpriteRenderer sprite = new SpriteRenderer();
            sprite.maxFrameX = 3;
            sprite.maxFrameY = 2;
            // With maxFrameX 3 the frames are 0 to 2: from 0, next gives 1, then 2, then wraps to
            // 0.
            Assert.Equal(1u, sprite.CycleToNextFrameX());
            Assert.Equal(2u, sprite.CycleToNextFrameX());
            Assert.Equal(0u, sprite.CycleToNextFrameX());
            // Going back from frame 0 wraps to the last frame, 2, and currentFrameX follows the
            // value returned.
            Assert.Equal(2u, sprite.CycleToPreviousFrameX());
            Assert.Equal(2u, sprite.currentFrameX);
            sprite.currentFrameY = 1;
            // With maxFrameY 2, next from frame 1 wraps to 0 and previous from 0 wraps back to 1.
            Assert.Equal(0u, sprite.CycleToNextFrameY());
            Assert.Equal(1u, sprite.CycleToPreviousFrameY());
            Assert.Equal(3u, sprite.maxFrameX);
            // A fresh sprite, whose maximum is 0, stays at frame 0.
            Assert.Equal(0u, new SpriteRenderer().CycleToNextFrameX());

            // Assigning a texture object sets textureID from that texture's id.
            sprite.texture = new Texture { textureID = 42 };
            sprite.textureName = "hero.png";
            Assert.Equal(42u, sprite.textureID);
            Assert.Equal("hero.png", sprite.textureName);
        }

        [Fact]
        public void TextRendererKeepsTextAndFont()
        {
            TextRenderer label = new TextRenderer { text = "Score: 10", font = "mono.ttf" };
            Assert.Equal("Score: 10", label.text);
            Assert.Equal("mono.ttf", label.font);
        }

        [Fact]
        public void AnimatorKeepsItsSettings()
        {
            // An animateCount of -1 is stored unchanged.
            Animator animator = new Animator { fileName = "walk.anim", animateCount = -1, affectTransform = true };
            Assert.Equal("walk.anim", animator.fileName);
            Assert.Equal(-1, animator.animateCount);
            Assert.True(animator.affectTransform);
        }
    }
}
