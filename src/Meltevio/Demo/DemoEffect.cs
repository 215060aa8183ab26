/*
 * Declares an effect that renders itself for a float time t.
 */
namespace Meltevio.Demo
{
 public interface DemoEffect
 {
  void Render(float t);
 }
}
