<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ColorCentric.aspx.cs" Inherits="Partner.ColorCentric" %>
