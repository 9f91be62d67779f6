/*
 * Button subclass carrying two dependency properties, Square (default false) and Type (default
 * ControlType.Default), for a theme style to read; the static constructor points the default style
 * key at this type.
 */
using System.Windows;
using System.Windows.Controls;
using MyWPFControl.Models;

namespace MyWPFControl.Controls
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class MButton : Button
    {
        public static readonly DependencyProperty SquareProperty = DependencyProperty.Register("Square", typeof(bool), typeof(MButton), new PropertyMetadata(false));
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(ControlType), typeof(MButton), new PropertyMetadata(ControlType.Default));

        static MButton()
        {
            // Without this override WPF would apply the plain Button style instead of one keyed to
            // MButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MButton), new FrameworkPropertyMetadata(typeof(MButton)));
        }

        /// <summary>
        /// 是否为正方形
        /// </summary>
        public bool Square
        {
            // XAML and bindings set the dependency property directly, bypassing these wrappers, so
            // keep logic out of them.
            get { return (bool)GetValue(SquareProperty); }
            set { SetValue(SquareProperty, value); }
        }

        /// <summary>
        /// 按钮类型
        /// </summary>
        public ControlType Type
        {
            get { return (ControlType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }
    }
}
