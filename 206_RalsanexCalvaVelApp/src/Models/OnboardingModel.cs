/*
 * Plain data for one onboarding page: title, content and image URL.
 */
namespace Ralsanex.CalvaVel.App.Models;

public class OnboardingModel
{
    public string? Title { get; set; }
    public string? Content { get; set; }
    public string? ImageUrl { get; set; }
}
