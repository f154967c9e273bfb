/*
 * Exposes the unchanged MAUI scene delegate to Objective-C as SceneDelegate.
 */
using Foundation;
using Microsoft.Maui;

namespace App.Client.Maui;

[Register("SceneDelegate")]
public class SceneDelegate : MauiUISceneDelegate
{
}
