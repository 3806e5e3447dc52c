<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rastar.aspx.cs" Inherits="Partner.rastar" %>
