<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Entourage.aspx.cs" Inherits="Partner.Entourage" %>
